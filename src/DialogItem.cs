/*
 * Shows a dialog as a typewriter: each Update appends one character of the current replica to
 * output, and Draw wraps output into rows under an avatar panel. A confirm press (left click,
 * Space, Enter, Z or gamepad A) first reveals the whole replica and then moves to the next one. On
 * the last replica the option list is drawn, Up/Down move pointer_pos, and a confirm sets the
 * ended flag that IsEnded reports, after which GetAnswer gives the chosen option.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
	public class DialogItem
	{
		/// <summary>
		/// Text is drawn twice: first in shadowColor, shifted 2 px right and down by shadowOffset,
		/// then in this color on top.
		/// </summary>
		public static Color txtColor = new Color(183, 163, 131);

		public static Color shadowColor = new Color(0, 0, 30);

		public static Vector2 shadowOffset = new Vector2(2f);

		/// <summary>
		/// White at 0.75 alpha, used as the tint for the avatar frame.
		/// </summary>
		public static Color opacy = new Color(1f, 1f, 1f, 0.75f);

		private bool ended;

		private string[] replicas;

		private string[] options;

		/// <summary>
		/// Index into replicas; Update advances it no further than replicas.Length - 1, the stage
		/// where options are shown and chosen.
		/// </summary>
		private int currentReplica;

		public int copy_pos;

		public string output = "";

		private Animation avatar;

		private Animation avatar_bg;

		private Animation bg;

		private Ring pointer_pos;

		public DialogItem(string[] replicas, string[] options, Animation avatar, Animation avatar_bg, Animation bg)
		{
			this.bg = bg;
			this.replicas = replicas;
			this.options = options;
			// Sized to the option count so its value can index options in GetAnswer.
			this.pointer_pos = new Ring(options.Length);
			this.avatar = avatar;
			this.avatar_bg = avatar_bg;
		}

		public DialogItem(string[] replicas, string[] options, Animation avatar, Animation avatar_bg)
		{
			this.replicas = replicas;
			this.options = options;
			this.pointer_pos = new Ring(options.Length);
			this.avatar = avatar;
			this.avatar_bg = avatar_bg;
		}

		public void Draw(Camera camera)
		{
			int textIndent = 80;
			Vector2 textPos = new Vector2(240 + textIndent, 530f);
			int rowStart = 0;
			int rowLength = 50;
			int boxTop = 460;
			camera.DrawDirect(StarGame.textureManager.avatarBg, new Vector2(284f, boxTop - 96 - 48), Color.Wheat);
			camera.Draw(Dialog.plenka_bg, new Vector2(323f, boxTop - 148 + 32 + 2), Color.Wheat);
			camera.DrawDirect(StarGame.textureManager.dialogBackground, new Vector2(240f, boxTop), Color.Wheat);
			camera.DrawDirect(this.avatar.Image, new Vector2(356f, boxTop - 96), this.avatar.kostylAvatarSrcRect, Color.White);
			camera.DrawDirect(TextureManager.avatarRamka, new Vector2(356f, boxTop - 96), null, DialogItem.opacy);
			// Wraps by character count, not pixel width, with at most 6 rows of 50. For example,
			// 120 characters draw rows 0-49, 50-99 and 100-119, then rowStart reaches 150 and the
			// loop breaks.
			for (int i = 0; i < 6; i++)
			{
				if (rowLength + rowStart < this.output.Length)
				{
					camera.DrawString(StarGame.monoFont, this.output.Substring(rowStart, rowLength), textPos + DialogItem.shadowOffset, DialogItem.shadowColor);
					camera.DrawString(StarGame.monoFont, this.output.Substring(rowStart, rowLength), textPos, DialogItem.txtColor);
				}
				else
				{
					if (rowStart >= this.output.Length)
					{
						break;
					}
					camera.DrawString(StarGame.monoFont, this.output.Substring(rowStart), textPos + DialogItem.shadowOffset, DialogItem.shadowColor);
					camera.DrawString(StarGame.monoFont, this.output.Substring(rowStart), textPos, DialogItem.txtColor);
				}
				textPos.Y += 30f;
				rowStart += rowLength;
			}
			// Options start one empty row below the text. In the 120-character case textPos.Y is
			// already 620 after the loop, and each option adds 30 first, so the first option is
			// drawn at 650.
			if (this.currentReplica == this.replicas.Length - 1)
			{
				for (int j = 0; j < this.options.Length; j++)
				{
					string marker = (j == this.pointer_pos.GetValue()) ? " >>> " : "     ";
					marker = "";
					textPos.Y += 30f;
					camera.DrawString(StarGame.monoFont, marker + this.options[j], textPos + DialogItem.shadowOffset, DialogItem.shadowColor);
					camera.DrawString(StarGame.monoFont, marker + this.options[j], textPos, DialogItem.txtColor);
				}
			}
		}

		public void Update(GameTime gt)
		{
			this.avatar.Update(gt);
			this.avatar_bg.Update(gt);
			if (this.copy_pos < this.replicas[this.currentReplica].Length)
			{
				int charIndex = this.copy_pos;
				this.copy_pos = charIndex + 1;
				this.output = this.output + this.replicas[this.currentReplica].Substring(charIndex, 1);
			}
			KeyboardState state = Keyboard.GetState();
			bool mouseClicked = false;
			// A click counts only on the frame the left button goes from released to pressed,
			// judged against the previous state kept in StarGame; the key checks below use
			// StarGame.oldKeyboardState the same way.
			mouseClicked = (Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released);
			if (this.currentReplica == this.replicas.Length - 1 && !this.ended)
			{
				if (state.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down))
				{
					this.pointer_pos.Increment();
				}
				if (state.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up))
				{
					this.pointer_pos.Decrement();
				}
				// Unlike on earlier replicas, a confirm here ends the dialog at once, even while
				// the last replica is still typing.
				if (mouseClicked || (state.IsKeyDown(Keys.Space) && StarGame.oldKeyboardState.IsKeyUp(Keys.Space)) || (state.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter)) || (state.IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)))
				{
					this.ended = true;
				}
				if (AnyGamePad.OnButtonDown(Buttons.A))
				{
					this.ended = true;
					return;
				}
			}
			else if (mouseClicked || (state.IsKeyDown(Keys.Space) && StarGame.oldKeyboardState.IsKeyUp(Keys.Space)) || (state.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter)) || (state.IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)) || AnyGamePad.OnButtonDown(Buttons.A))
			{
				AudioManager.PlaySound(AudioManager.yes);
				// The first press on a partly typed replica shows it in full. A press once it is
				// complete moves to the next replica and restarts typing from an empty output.
				if (this.output.Length == this.replicas[this.currentReplica].Length && this.currentReplica != this.replicas.Length - 1)
				{
					this.currentReplica++;
					this.output = "";
					this.copy_pos = 0;
					return;
				}
				this.output = this.replicas[this.currentReplica];
				this.copy_pos = this.output.Length;
			}
		}

		public bool IsEnded()
		{
			return this.ended;
		}

		public string GetAnswer()
		{
			// Returns whichever option pointer_pos indexes at the moment of the call; it does not
			// check ended.
			return this.options[this.pointer_pos.GetValue()];
		}
	}
}
