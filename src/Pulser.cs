/*
 * Makes a Range swing back and forth between min and max. At each end a handler turns the
 * direction around and registers the opposite end's handler.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StarAttack;


namespace StarAttack
{
	public class Pulser : Range
	{
		Action onMaxLoop;

		int pulseCount;

		public Pulser(float value, float min, float max, float speed) : 
			base(value, min, max, speed)
		{
			OnMax(Down);
			OnMin(Up);
			growState = GrowState.GROW_UP;
		}

		private void Up()
		{
			growState = GrowState.GROW_UP;
			OnMax(Down);
			// Both Up and Down add one, so one full swing from min to max and back adds 2.
			pulseCount ++;
		}

		private void Down()
		{
			growState = GrowState.GROW_DOWN;
			OnMin(Up);	
			pulseCount ++;
		}

		public int GetCount()
		{
			return pulseCount;
		}

		public void ResetCount()
		{
			pulseCount = 0;
		}

		public void OnMaxLoop(Action onMax)
		{
			onMaxLoop = onMax;
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			// The callback runs on every Update in which value equals max exactly, not just once
			// per cycle.
			if(onMaxLoop != null && value == max)
			{
				onMaxLoop();
			}
		}
	}
}
