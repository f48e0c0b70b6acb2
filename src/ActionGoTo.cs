/*
 * Moves a scripted object in a straight line toward a fixed destination, aiming to arrive after
 * the given number of milliseconds. The constructor turns distance and duration into a separate
 * speed for each axis. Each Update then steps each axis toward the destination by that speed times
 * the frame's elapsed time, snapping to the destination on overshoot. IsEnded always returns
 * false, so the owning object never advances past this action.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class ActionGoTo : ScriptedGameObjectAction
    {
        Vector2 dest;
        Vector2 speedInPixelProSecond;


        public ActionGoTo(ScriptedGameObject controlledObject, Vector2 dest, int movementTimeImMiliseconds)
            :base(controlledObject)
        {
            this.dest = dest;
            // Distances come from the object's position when the action is constructed, not when
            // it first updates.
            float deltaX = dest.X - controlledObject.pos.X;
            deltaX = Math.Abs(deltaX);

            float deltaY = dest.Y - controlledObject.pos.Y;
            deltaY = Math.Abs(deltaY);
            
            //time(in seconds) = movementTimeImMiliseconds / 1000f
            //speed in pixels per second = distance in pixels / (time in seconds)
            speedInPixelProSecond = new Vector2();
            // For example, from X=0 to X=300 over 1500 ms gives 300*1000/1500 = 200 pixels per
            // second.
            speedInPixelProSecond.X = deltaX * 1000 / movementTimeImMiliseconds;
            speedInPixelProSecond.Y = deltaY * 1000 / movementTimeImMiliseconds;

        }

        public override void Update(GameTime gameTime)
        {
            if (controlledObject.pos.X < dest.X) 
            {
                controlledObject.pos.X += GetMovement(gameTime).X;
                if (controlledObject.pos.X > dest.X)
                {//final adjustment
                    controlledObject.pos.X = dest.X;
                }
            }
            // An overshoot in the branch above was already clamped to dest, so this branch cannot
            // reverse that same frame's step.
            if (controlledObject.pos.X > dest.X)
            {
                controlledObject.pos.X -= GetMovement(gameTime).X;
                if (controlledObject.pos.X < dest.X)
                {//final adjustment
                    controlledObject.pos.X = dest.X;
                }
            }
 
            if (controlledObject.pos.Y < dest.Y)
            {
                controlledObject.pos.Y += GetMovement(gameTime).Y;
                if (controlledObject.pos.Y > dest.Y)
                {//final adjustment
                    controlledObject.pos.Y = dest.Y;
                }
            }
 
            if (controlledObject.pos.Y > dest.Y)
            {
                controlledObject.pos.Y -= GetMovement(gameTime).Y;
                if (controlledObject.pos.Y < dest.Y)
                {//final adjustment
                    controlledObject.pos.Y = dest.Y;
                }
            }
        }

        public override bool IsEnded()
        {
            //the position is compared at 
            //each update so we cannt tell apriori
            //when the goTo is ended
            return false;
        }

        Vector2 GetMovement(GameTime gameTime)
        {
            // This uses only the milliseconds component of the frame's elapsed time. For example,
            // 16 ms at 200 pixels per second moves 3.2 pixels.
            return speedInPixelProSecond * (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
        }
    }
}
