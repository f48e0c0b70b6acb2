/*
 * Builds, scrolls and draws a tiled background from text maps. Load picks one static map, an array
 * of strings with one character per tile, and fills a window of 15 rows of Animation objects
 * through GetRow. GetRow passes each character to GetTextureForChar, whose result depends on
 * SceneManager.sceneID at that moment. Each frame, Update moves the shared scroll offset and,
 * whenever it crosses one 64-pixel tile, pushes a new row in at the top and drops the bottom one.
 * Draw then paints any per-scene fill and the 16 by 15 grid, shifted by the scroll offset and
 * tinted with bgGrayColor, which the static colour-mode methods set and which starts in MUTED.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace StarAttack
{
	/// <summary>
	/// One scrolling background. Instances come only from Load. The scroll offset, tint, colour
	/// mode, grid origin and fill animations are static, so they are shared by every instance, and
	/// a new Load resets only gameAreaTopLeft, not the scroll offset or the tint.
	/// </summary>
	public class Background
	{
		/// <summary>
		/// Tint levels for the background. SetBgColorMode maps NORMAL, MUTED and DARK to white, a
		/// 0.75 grey and a 0.5 grey. NextBgColorMode cycles through them in declaration order, and
		/// PrevBgColorMode cycles in reverse.
		/// </summary>
		public enum BgColorMode
		{
			NORMAL,
			MUTED,
			DARK
		}

		/// <summary>
		/// The tile map in use, one string per row, listed top to bottom. GetRow reads it from the
		/// last element upward, so the last string is the first row to appear. It refers to one of
		/// the static arrays below, so the same array object is shared with later loads of that
		/// map.
		/// </summary>
		public string[] charArr;

		/// <summary>
		/// Pixel offset of the grid within the current row, kept in [0, TILE_H) after each wrap in
		/// Update and added to every tile's Y in Draw. It is static, so all instances share it and
		/// Load does not reset it.
		/// </summary>
		public static float scroll;

		/// <summary>
		/// Count of map rows consumed, counted from the bottom of charArr. It starts at
		/// Settings.startPosY and grows by one for each row that Load or Update builds. GetRow
		/// turns it into an array index, and the debug grid labels screen row i with posY - i.
		/// </summary>
		public int posY = Settings.startPosY;

		/// <summary>
		/// The visible window of tiles. bgAnims[0] is the top screen row and holds the newest row.
		/// Load and Update insert at index 0 and Update removes the last entry, so the list holds
		/// tilesInScreenY rows, each with at least tilesInScreenX animations.
		/// </summary>
		public List<List<Animation>> bgAnims = new List<List<Animation>>();

		/// <summary>
		/// Scratch position rebuilt for each cell by Draw and KostylDrawWaterBg. No value in it is
		/// meant to carry over from one cell to the next.
		/// </summary>
		private Vector2 bgPos;

		public static bool dontScrollPosY = false;

		/// <summary>
		/// Tint passed with every tile draw once SetBgColorMode has copied it into bgGrayColor.
		/// MUTED and DARK use greys of 0.75 and 0.5 per channel with full alpha, and NORMAL uses
		/// white.
		/// </summary>
		public static readonly Color DARK_MODE_WHITE = Color.White;

		public static readonly Color DARK_MODE_MUTED = new Color(0.75f, 0.75f, 0.75f, 1f);

		public static readonly Color DARK_MODE_DARK = new Color(0.5f, 0.5f, 0.5f, 1f);

		/// <summary>
		/// None of the mode methods ever selects this value. Draw compares bgGrayColor against it
		/// in level 5 and, when they match, swaps the tint to half-intensity red and draws the
		/// ice-water fill under the tiles.
		/// </summary>
		public static readonly Color DARK_MODE_ALARM = Color.Red;

		/// <summary>
		/// Tint used for every background and fill cell in Draw. It is usually set through
		/// SetBgColorMode, but it is public, and Draw overwrites it itself in the level 5 alarm
		/// case, so it can differ from what colorMode implies.
		/// </summary>
		public static Color bgGrayColor;

		/// <summary>
		/// Current mode, read by NextBgColorMode and PrevBgColorMode to choose the next one. The
		/// static constructor sets it to MUTED before any other member is used.
		/// </summary>
		private static Background.BgColorMode colorMode;

		/// <summary>
		/// Grid width in tiles. GetRow pads every row to at least this many characters, and the
		/// Draw loops read exactly this many cells per row.
		/// </summary>
		private static int tilesInScreenX = 16;

		/// <summary>
		/// Grid height in tiles. Load builds this many rows, and Update keeps the count at this
		/// value by inserting one row and removing one.
		/// </summary>
		private static int tilesInScreenY = 15;

		/// <summary>
		/// Top-left screen point of the grid, assigned (128, 0) on every Load. Draw adds tile
		/// offsets to it, so 16 columns of 64 pixels span X from 128 to 1152.
		/// </summary>
		private static Point gameAreaTopLeft;

		/// <summary>
		/// Horizontal tile spacing in pixels. The destination rectangles in Draw and
		/// KostylDrawWaterBg use a literal 64 for width and height, so this value and those
		/// literals have to change together.
		/// </summary>
		private static int TILE_W = 64;

		/// <summary>
		/// Vertical tile spacing, and also the scroll threshold at which Update wraps scroll and
		/// advances one row. The same pairing with the literal 64 in the draw rectangles applies.
		/// </summary>
		private static int TILE_H = 64;

		/// <summary>
		/// Fill animation drawn under the tiles in level 3 and in the level 5 alarm frame. Like the
		/// two fields below, it is a static initialiser, evaluated once on first use of the
		/// Background type from whatever the TextureManager member holds then. Update advances this
		/// one each frame.
		/// </summary>
		private static Animation kostylBgFillAnim = TextureManager.lvl3_bg_ice_water.MakeAnim();

		/// <summary>
		/// Fill drawn under level 6 tiles. Update advances it every frame, whatever the scene.
		/// </summary>
		private static Animation kostylBgLavaFillAnim = TextureManager.lvl6_bg_lava.MakeAnim();

		/// <summary>
		/// Fill for level 4, built from element 5 of TextureManager.lvl4_bg_water. That element is
		/// never produced by the character switch, because 'ë' maps to voidAnim. Draw paints
		/// SeaWaves on top of it.
		/// </summary>
		private static Animation kostylBgSeaFillAnim = TextureManager.lvl4_bg_water[5].MakeAnim();

		/// <summary>
		/// Map returned by getBg for "5". The strings run top to bottom, but GetRow starts from the
		/// last one, so the bottom of this listing scrolls in first. Each character is resolved by
		/// GetTextureForChar for the scene current when its row is built.
		/// </summary>
		private static string[] bg5 = new string[]
		{
			"sϭ▲▲▲▲▲▲▲▲▲▲▲▲ϮY",
			"c▲▲▲▲▲▲▲▲▲▲▲▲▲▲ϰ",
			"▲C▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲㗠▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲◘▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲㗠▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲㗠▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲♠▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲◘▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲㗠▲▲▲▲▲▲▲S▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲♠▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲♠▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲㗠▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲┌──┐▲▲▲",
			"▲♠▲▲▲▲▲▲▲¢C▲¢▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲♥──♦▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲㗠▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲♠▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲S▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲♠▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲♠♠▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲㗠▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲㗠▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲㗠▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲㗠㗠▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲◘◘▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲◘◘▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲㗠▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲♠▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲㗠▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲㗠▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲qe▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲qQEe▲▲▲▲▲▲",
			"▲▲▲▲▲▲yYDc▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲yc▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲┌─♣┐",
			"▲┌┐▲▲▲▲▲▲▲▲▲¢▲▲¢",
			"┌┘└┐▲▲▲▲▲▲▲▲▲▲▲▲",
			"¢▲▲└┐▲▲▲▲▲▲▲♥──♦",
			"▲▲▲┌┘▲▲▲▲▲▲▲▲▲▲▲",
			"♥┐┌┘▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲└┘▲▲▲▲▲▲▲▲㗠▲▲▲▲",
			"▲▲▲qe▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲qQEe▲▲▲▲▲▲▲▲▲▲",
			"▲▲yYDc▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲yc▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲qwe▲▲▲┌──┐",
			"▲▲▲▲▲Ϯssd▲▲▲¢▲▲¢",
			"┌──┐▲▲ϰx▲▲▲▲▲▲▲▲",
			"│▲▲¢▲▲▲▲▲▲▲▲♥──♦",
			"│▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"└──♦▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲qe▲▲▲",
			"▲▲▲㗠▲▲▲▲▲▲qQEe▲▲",
			"▲▲▲▲▲▲▲▲▲▲yYDc▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲yc▲▲▲",
			"▲▲▲PS▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲㗠▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲qwwwwwwwe▲▲▲",
			"▲▲▲qQsssssssEe▲▲",
			"▲▲qQsssssssssEe▲",
			"▲qQssssssssssDc▲",
			"▲yYsssssssssDc▲▲",
			"▲▲yYsssssssDc▲▲▲",
			"89▲ysYssssDc▲▲▲▲",
			"559▲ysYssDc▲▲♂▲▲",
			"5559▲ysYDc▲▲▲║▲▲",
			"55559▲yYc▲▲▲▲║▲▲",
			"555559▲ϰ▲▲▲㗠▲║▲▲",
			"5555559▲▲▲▲▲▲║▲▲",
			"55555559▲▲▲▲▲║PP",
			"555555559▲▲P▲║▲▲",
			"5555555559▲▲▲║▲▲",
			"55555555559▲P║P▲",
			"55555555556▲▲║▲▲",
			"55555555,.:══╣▲▲",
			"55555555556▲P║P▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲P║P▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲㗠",
			"55555555556▲▲║▲▲",
			"55555555,.:══╣▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲㗠║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║S▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲◘║▲▲",
			"55555555,.:══╣▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲♠",
			"55555555556㗠▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555,.:══╣▲▲",
			"55555555556▲♠║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲◘",
			"55555555556▲▲║▲▲",
			"55555555556▲㗠║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║C▲",
			"55555555,.:══╣▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲㗠",
			"55555555556㗠▲║▲▲",
			"55555555556▲▲║▲▲",
			"55555555556▲▲║▲▲",
			"5555555553▲▲▲║▲▲",
			"555555553▲▲▲▲║▲▲",
			"55555553▲▲▲▲▲║▲▲",
			"5555553▲▲▲▲㗠▲║▲▲",
			"555553▲▲▲▲▲▲▲║▲▲",
			"55553▲▲㗠▲▲▲▲▲║▲▲",
			"5553▲▲▲▲▲▲▲▲▲║▲▲",
			"553▲┌─────┐▲▲║▲▲",
			"23▲S│▲▲▲▲▲│P▲║▲▲",
			"▲▲▲┌┘▲▲▲▲▲└┐▲║▲▲",
			"▲▲▲│C▲▲▲▲▲▲│▲║▲▲",
			"▲▲▲│▲▲▲▲▲▲▲│▲║▲▲",
			"▲▲▲│▲▲▲▲▲▲▲│▲║▲▲",
			"▲▲▲└┐▲▲▲▲▲┌┘▲║▲▲",
			"▲▲▲P└─▲▲▲─┘▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║S▲",
			"═════════════╬══",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"┌──────────┐▲║▲▲",
			"│B▲▲B▲▲B▲▲B│▲║▲▲",
			"│▲▲▲▲▲▲▲▲▲▲│▲║▲▲",
			"│▲▲▲▲▲▲▲▲▲▲│▲║▲▲",
			"│B▲▲▲▲▲▲▲▲B│▲║▲▲",
			"│▲▲▲▲▲▲▲▲▲▲│▲║▲▲",
			"│▲▲▲▲▲▲▲▲▲▲│▲║▲P",
			"│B▲▲▲▲▲▲▲▲B│▲║▲▲",
			"│▲▲▲▲▲▲▲▲▲▲│▲║▲▲",
			"│▲▲▲▲▲▲▲▲▲▲│▲║▲▲",
			"│B▲▲B▲▲B▲▲B│▲║▲▲",
			"├─♣─┐▲▲┌─♣─┤▲║S▲",
			"│J▲▲│▲▲│▲▲B│▲║▲▲",
			"│▲▲▲│▲▲│▲▲▲│▲║▲▲",
			"│B▲▲│▲▲│▲▲B│▲║▲▲",
			"└───┤▲▲├───┘▲║▲▲",
			"▲C▲▲│▲▲│▲▲▲▲▲║▲▲",
			"▲▲▲▲│▲▲│▲S▲▲╔╝▲▲",
			"C▲▲▲│▲▲│▲▲▲╔╝▲▲㗠",
			"▲▲▲▲│▲▲│▲▲P♪P▲▲▲",
			"┌───┘▲▲└───♣───┐",
			"│▲▲▲▲▲▲▲▲▲▲♂▲▲♠│",
			"│▲╔════════╝▲▲▲│",
			"│▲║▲┌───────┐▲♠│",
			"│▲║▲│▲▲▲▲▲▲▲│▲▲│",
			"│▲║▲│▲▲▲▲▲▲▲│▲▲│",
			"│▲║▲│▲▲▲▲▲▲▲│▲▲│",
			"│▲║▲│▲▲▲▲▲▲▲│▲▲│",
			"│▲║▲│▲▲▲▲▲▲▲│▲▲│",
			"│▲║▲└─☺♂☻───┘S▲│",
			"│▲║▲▲▲▲║▲▲▲▲▲▲▲│",
			"│▲╚════╣▲▲▲▲▲▲▲│",
			"│◘◘▲▲▲▲║▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲▲║▲▲▲▲▲▲▲│",
			"│▲C♂▲▲▲║▲▲▲▲♂▲▲│",
			"│▲▲╚═══╬════╝▲▲│",
			"│▲▲▲▲▲P║P▲▲▲▲▲▲│",
			"│▲㗠▲▲▲▲║▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲▲║▲┌─────┤",
			"│▲▲▲▲▲▲║▲│▲▲♂▲▲│",
			"│▲▲C▲▲P║P¢▲▲║▲▲│",
			"│▲▲◙═══╬════╬═♀│",
			"│▲▲C▲▲▲║▲¥▲▲║▲▲│",
			"│▲▲▲▲▲▲║▲│▲▲♪▲▲│",
			"│▲▲▲▲▲▲║▲└─────┤",
			"│▲▲▲▲S▲║▲▲▲▲▲▲▲│",
			"│▲▲◙═══╣▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲P║P▲▲╔♀▲▲│",
			"├─────┐║▲▲▲║▲▲▲│",
			"│▲▲♂▲▲│║▲▲▲║▲▲▲│",
			"│▲▲║▲▲¢║▲▲▲║▲▲▲│",
			"│◙═╬═══╣P▲▲║▲▲▲│",
			"│▲▲║▲▲¥║▲▲▲╠♀▲▲│",
			"│▲▲♪▲▲│║▲▲▲║▲▲▲│",
			"├─────┘║▲S▲║▲▲▲│",
			"│▲▲▲▲▲▲║▲▲▲║▲▲▲│",
			"│▲▲▲▲▲P║▲▲▲║▲▲▲│",
			"│▲▲▲▲▲▲║▲◙═╬═♀▲│",
			"│▲P♂P▲▲║▲▲▲║▲▲▲│",
			"│▲▲╚═══╣▲▲▲║▲▲▲│",
			"│㗠▲▲▲▲▲║▲◙═╬═♀S│",
			"│▲▲┌──┐║▲▲▲║▲▲▲│",
			"│▲▲│▲▲¢║▲▲▲║▲▲▲│",
			"│▲▲│▲◙═╬═══╩══♀│",
			"│▲▲└──♦║▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲▲║▲▲┌────┤",
			"│▲▲▲▲▲P║P▲¢▲▲▲▲│",
			"│▲▲▲◙══╬══♀▲▲▲S│",
			"│▲▲▲▲▲▲║▲P♥────┤",
			"│▲▲▲▲▲▲║▲P78889│",
			"│▲▲▲▲▲▲╠═♀45556│",
			"│▲▲▲▲▲P║▲P12223│",
			"│▲▲▲◙══╣▲PPPPPP│",
			"│▲▲▲▲▲▲║▲▲▲┌───┤",
			"│▲▲▲▲▲▲║▲▲▲¢▲▲▲│",
			"│▲▲▲▲▲▲╠════♀▲▲│",
			"│▲▲▲▲▲P║P▲▲♥───┤",
			"│▲▲▲◙══╣▲▲▲▲▲▲㗠│",
			"│▲▲▲▲▲▲║▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲▲║▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲P║P▲▲▲▲▲▲│",
			"├───┐▲▲║▲▲▲▲▲▲▲│",
			"│▲▲▲¢▲▲║▲C♂▲▲♂▲│",
			"│♠▲▲◙══╬══╩══╩♀│",
			"├───♦▲▲║▲▲▲▲▲▲▲│",
			"│▲▲▲▲▲P║P▲▲▲▲▲▲│",
			"│▲▲▲▲▲▲♪▲▲▲▲▲▲▲│",
			"└─────▲▲───────┘",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲P▲♂▲P▲▲▲♠▲▲",
			"▲S▲▲▲▲▲║▲▲▲▲▲▲▲㗠",
			"▲▲▲▲▲▲▲║▲▲▲▲▲▲▲▲",
			"▲㗠▲▲▲▲▲╚═════╗▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲◘▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲◘▲▲▲▲▲║▲▲",
			"▲▲▲◘▲▲▲▲▲▲▲▲▲║S▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲◘▲▲▲║▲▲",
			"▲▲▲▲◘▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲◘║▲▲",
			"▲S▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲㗠▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║◘▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲♂▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲㗠▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲║▲▲▲▲▲▲▲▲║▲▲",
			"▲◙══╩════════╣▲▲",
			"▲▲▲▲▲▲▲▲▲▲S▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲㗠▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲C▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲S▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲㗠▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲P║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲C▲▲▲▲▲▲▲▲▲║S▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"C▲▲▲▲♂▲▲▲▲▲㗠▲║▲▲",
			"▲▲▲▲▲║▲▲▲▲▲▲▲║▲▲",
			"▲◙═══╩═══════╣▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲║▲▲",
			"▲▲▲▲▲▲▲78889▲║▲▲",
			"▲▲▲▲▲▲▲45556▲║▲▲",
			"▲▲▲▲▲▲▲45556▲║▲▲",
			"▲▲▲▲▲▲▲45556▲║▲▲",
			"▲▲S▲▲▲▲45556▲║▲▲",
			"▲▲▲▲▲▲▲45556▲║▲▲",
			"▲▲▲▲▲▲C12223▲║C▲",
			"▲㗠▲▲▲▲▲▲▲▲▲▲▲╚══",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲C▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲C▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲C▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲78889▲▲▲▲▲▲▲▲▲",
			"▲▲45556▲▲▲▲▲▲▲▲▲",
			"▲▲12223▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲㗠▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲",
			"▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲▲"
		};

		/// <summary>
		/// Map returned by getBg for "4". The tile a character becomes depends on
		/// SceneManager.sceneID when the row is built, not on which array it came from, so the same
		/// character can mean different tiles under different scenes.
		/// </summary>
		private static string[] bg4 = new string[]
		{
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëë-÷÷÷÷÷÷÷÷÷÷•ëë",
			"ëëÿÖÖÖÖÖÖÖÖÖÖÜëë",
			"ëëÿÖÖÖÖÖÖÖÖÖÖÜëë",
			"ëëÿÖÖÖÖÖÖÖÖÖ↕Üëë",
			"ëëÿÖÖÖÖÖÖÖÖÖ猿Üëë",
			"ëëÿÖÖÖÖÖÖÖÖÖÖÜëë",
			"ëëÿÖÖÖÖÖÖÖÖÖÖÜëë",
			"ëëÿÖÖÖÖÖÖÖÖÖÖÜëë",
			"ëëòûûûûûûûûûûùëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëë►ëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëë►ëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëë►ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëë►ëëëëëëëëëëë",
			"ëëëëëëëëëëë►ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëë-÷÷÷÷•ëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëÿ♠♠♠ÖÜëëë",
			"ëëëëëëëòûûûûùëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëë´ëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëë´ëëë´ëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëë¯ëë",
			"ëëëëëëëëë´ëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëë¯ëëë´ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëë´ëë",
			"ëëëëëëëëë´ëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëë¯ëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ë-÷÷÷÷•ëëëëëëëëë",
			"ëÿ猿↕Ö↕Üëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿÖÖÖÖÜëëëëëëëëë",
			"ëÿ↕ÖÖ↕Üëëëëëëëëë",
			"ëòûûûûùëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëë´ëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëë-÷÷•",
			"ëëëëëëëëëëëëÿÖÖÜ",
			"ëëëëëëëëëëëëÿÖÖÜ",
			"ëëëëëëëëëëëëòûûù",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëë´ëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëë-÷÷÷÷•",
			"ëëëëëëëëëëÿÖÖϗ↕Ü",
			"ëëëëëëëëëëÿÖÖÖ猿Ü",
			"ëëëëëëëëëëÿÖÖÖ↕Ü",
			"ëëëëëëëëëëÿÖÖÖÖÜ",
			"ëëë´ëëëëëëÿÖÖÖϗÜ",
			"ëëëëëëëëëëÿÖÖÖϗÜ",
			"ëëëëëëëëëëÿÖÖϗÖÜ",
			"ëëëëëëëëëëÿÖÖÖÖÜ",
			"ëëëëëëëëëëòûûûûù",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëë►ëëëëëëëëëëë",
			"ëëëëëëëëëëë¯ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëë►ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëë¯ëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëë´ëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëë►ëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëë¯ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëë´ëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëë´ëëëëëëëëëëëë",
			"ëëëëëëëëëëë►ëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëë¯ëëëëëëëë",
			"ë►ëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëë►ëëëë",
			"ëëë¯ëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëë►ëëëëëëëë¯ëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëë►ëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëë¯ëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëë►ëëëëëëëëëëë",
			"ëëëëëëëëëë¯ëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ë-÷÷÷÷÷•ëëëëëëëë",
			"ëÿÖÖÖÖ↕Üëëëëëëëë",
			"ëÿÖÖÖÖÖÜëëëëëëëë",
			"ëÿÖÖÖÖÖÜë-÷÷÷÷÷•",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿ↕ÖÖÖÖÜ",
			"ëÿÖÖÖÖÖÜëÿÖÖÖÖÖÜ",
			"ëòûûûûûùëòûûûûûù",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëë-÷÷÷÷•",
			"ëëëëëëëëëëÿ↕↕Ö鳥Ü",
			"ëëëëëëëëëëÿÖ↕ÖÖÜ",
			"ëëëëëëëëëëÿÖ↕ÖÖÜ",
			"ëëëëëëëëëëÿÖÖÖÖÜ",
			"ëëëëëëëëëëÿÖÖÖÖÜ",
			"ëëëëëëëëëëÿÖÖÖÖÜ",
			"ëëëëëëëëëëÿ↕ÖÖÖÜ",
			"ëëëëëëëëëëÿÖÖÖϗÜ",
			"ëëëëëëëëëëòûûûûù",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ë-÷÷÷÷÷•ëëëëëëëë",
			"ëÿ鳥qeÖÖÜëëëëëëëë",
			"ëÿqDDeÖÜëëëëëëëë",
			"ëÿyYYdÖÜëëëëëëëë",
			"ëÿÖxxÖÖÜëëëëëëëë",
			"ëÿÖÖÖÖÖÜëëëëëëëë",
			"ëÿÖÖÖÖÖÜëëëëëëëë",
			"ëÿ↕ÖÖÖÖÜëëëëëëëë",
			"ëÿÖÖÖÖÖÜëëëëëëëë",
			"ëÿÖ↕ÖÖÖÜëëëëëëëë",
			"ëÿÖÖÖÖÖÜëëëëëëëë",
			"ëòûûûûûùëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëë-÷÷÷÷÷÷•ë",
			"ëëëëëëëÿqwwwweÜë",
			"ëëëëëëëÿyYYYYdÜë",
			"ëëëëëëëÿqYYYYeÜë",
			"ëëëëëëëÿyYYYYdÜë",
			"ëëëëëëëÿqYYYYeÜë",
			"ëëëëëëëÿacϰxxxÜë",
			"ëëëëëëëòûûûûûûùë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëë´¯ëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëë¯ëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëë-÷÷•ë",
			"ëëëë´ëëëëëëÿÖ鳥Üë",
			"ëëëëëëëëëëëÿ↕↕Üë",
			"ëë¯ëëëëëëëëÿÖ↕Üë",
			"ëëëëëëëëëëëÿÖÖÜë",
			"ëëëëëëëëëëëÿÖÖÜë",
			"ëëëëë¯ëëëëëÿÖÖÜë",
			"ëëëëëëëëëëëòûûùë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëë-÷÷•ëëëëëë",
			"ëëëëëëÿÖÖÜëëëëëë",
			"ëëëëëëÿÖÖÜëëëëëë",
			"ëëëëëëòûûùëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëë-÷•ëëë",
			"ëëëëëëëëëëÿÖÜëëë",
			"ëëëëëëëëëëòûùëëë",
			"ëëëë►ëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëë►ëëëëëëëëëëëëë",
			"ëëëë►ëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë",
			"ëëëëëëëëëëëëëëëë"
		};

		/// <summary>
		/// Map returned by getBg for "3". Rows shorter than 16 characters are padded by GetRow with
		/// '\0', and those padding cells take whatever GetTextureForChar gives for '\0' in the
		/// current scene.
		/// </summary>
		public static string[] bg3 = new string[]
		{
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AdAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAfAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AaAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAsA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"sAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AfAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AdAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAaA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAsAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAfAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AaAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAdA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AsAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAaA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAar☺☺☺☺☺☺zAAAA",
			"AfAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AdAAr☺☺☺☺☺☺zAAAA",
			"AAAuӋ☺☺☺☺☺☺ʭĐAAA",
			"AAuӋ☺☺☺☺☺☺☺☺ʭĐAA",
			"",
			"uӋ☺☺☺☺zAAqՁ☺☺☺☺z",
			"A☺☺☺☺☺AAAA☺☺☺☺Ղe",
			"qՁ☺☺☺☺AAAA☺☺☺☺zz",
			"AqՁ☺☺☺AAAA☺☺☺ՂeA",
			"AAqՁ☺☺AAAA☺☺ՂezA",
			"AAAr☺☺☺☺☺☺☺☺zAAA",
			"AAAqՁ☺☺☺☺☺☺ՂeAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAfAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAr☺☺☺☺☺☺zAAAA",
			"AAAAqՁ☺☺☺☺ՂeAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAdr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zaAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAfr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAsr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zsAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zdAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAar☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAfAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAsr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAdr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zdAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAfr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zsAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zdAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAar☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAdr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zaAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zfAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAdAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAar☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zsAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAr☺☺☺☺zAAAAA",
			"AAAAAqՁ☺☺ՂeAAAAA",
			"AAAAAAqՁՂeAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAdAAA",
			"AAAAAAAqeAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAuĐAAAAAAAA",
			"AAAAAArzsAAAAAAA",
			"AAAAAArzAAAAAAAA",
			"AAAAAAqeAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAuĐAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAfAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzaAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAfrzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzsAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAdAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAAqeAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAuĐAAAAAAAA",
			"AAAAAArzAAAAAAAA",
			"AAAAAAqeAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAuĐAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAAAArzAAAAAAA",
			"AAAAdAArzAAAAAAA",
			"AAAAAAAqeAAAAAAA",
			"AAAAAAAAuĐAAAAAA",
			"AAAAAAAArzAAAAAA",
			"AAAAAAAArzAAAAAA",
			"AAAAAAAArzAAAAAA",
			"AAAAAAAArzAAAAAA",
			"AAAAAAAArzAAAAAA",
			"AAAAAAAArzAAAAAA",
			"AAAAAAAAqeAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAuĐAAA",
			"AAAAAAsAAAArzAAA",
			"AAAAAAAAAAAqeAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAuiioAAAAA",
			"AAAdAAAr☺☺zAAAAA",
			"AAAAAAAr☺☺zAAAAA",
			"AAAAAAAr☺☺zfAAAA",
			"AAAAAAAr☺☺zAAAAA",
			"ʛʚʛʜAAAr☺☺zAAAAA",
			"ɸɯɸʝAAuӋ☺☺zAAAAA",
			"ʘɹʘʞAAr☺☺ՂeAAAAA",
			"ɸɯɸʝAAr☺☺zAAAAAA",
			"ʘɹʘʞAAr☺☺zAAAAAA",
			"ɸɯɸʝAAr☺☺zAAsAAA",
			"ʘɹʘʞAAr☺☺zAAAAAA",
			"ɸɯɸʝAAqwweAAAAAA",
			"ʘɹʘʞAAAAAAAAAAAA",
			"ɸɯɸʝAAAAAuĐAAAAA",
			"ʘɹʘʞAAAAArzAAAAA",
			"ɸɯɸʝAAAAArzAAAAA",
			"ʘɹʘʞAAAAArzAʙʚʛʚ",
			"ɸɯɸʝAAAAArzAʤɯɸɯ",
			"ʘɹʘʞAAAAAqeAʣɹʘɹ",
			"ɸɯɸʝAAAAAAAAʤɯɸɯ",
			"ʘɹʘʞAAAAAAAAʣɹʘɹ",
			"ʢʡʠʟAAuĐAAAAʢʡʠʡ",
			"AAAAAArzAAAAAAAA",
			"AAAAAArzAAAAAAAA",
			"AAAAAArzAAAAAAAA",
			"AAAAAArzAAAAAAAA",
			"AAAAAArzAAAAAAAA",
			"AAAAAArzAAAʙʚʛʚʛ",
			"AAAAAArzAAAʤɯɸɯɸ",
			"AAAAAArzAfAʣɹʘɹʘ",
			"ʛʚʛʜAArzAAAʤɯɸɯɸ",
			"ɸɯɸʝAArzAAAʣɹʘɹʘ",
			"ʘɹʘʞAArzAAAʤɯɸɯɸ",
			"ɸɯɸʝAArzAAAʣɹʘɹʘ",
			"ʘɹʘʞAfrzAAAʤɯɸɯɸ",
			"ɸɯɸʝAArzAAAʣɹʘɹʘ",
			"ʘɹʘʞAArzAAAʤɯɸɯɸ",
			"ʢʡʠʟAArzAAAʣɹʘɹʘ",
			"AAAAAArzAAAʤɯɸɯɸ",
			"AAAAAArzAAAʣɹʘɹʘ",
			"AAAAAArzAAAʢʡʠʡʠ",
			"ʛʚʛʜAAqeAAAAAAAA",
			"ɸɯɸʝAAAAAAAAAAAA",
			"ʘɹʘʞAAAAAAAAAAAA",
			"ɸɯɸʝAAAAuĐAAAAAA",
			"ʘɹʘʞAAAAqeAAAAAA",
			"ɸɯɸʝAAAAAAAAAAAA",
			"ʘɹʘʞuioAAAAAAAAA",
			"ɸɯɸʝr☺zAAAAʙʚʛʚʛ",
			"ʘɹʘʞqweAAAAʤɯɸɯɸ",
			"ʢʡʠʟAAAAAAAʣɹʘɹʘ",
			"AAAAAAAAAAAʤɯɸɯɸ",
			"AAAAAAAAuĐAʣɹʘɹʘ",
			"ʛʚʛʜAAAAqeAʢʡʠʡʠ",
			"ɸɯɸʝAAAAAAAAAAAA",
			"ʘɹʘʞAAAAAAAAAAAA",
			"ɸɯɸʝAAAAAAAAʙʚʛʜ",
			"ʘɹʘʞAAAAAAAAʤɯɸʝ",
			"ʢʡʠʟAAAAAAAAʣɹʘʞ",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAʢʡʠʟ",
			"AAAAAAAAAAAdAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA",
			"AAAAAAAAAAAAAAAA"
		};

		/// <summary>
		/// Map returned by getBg for "2". It is public, like bg3, so other code can read it
		/// directly. Characters with no branch for the current scene resolve through the shared
		/// switch in GetTextureForChar.
		/// </summary>
		public static string[] bg2 = new string[]
		{
			"333332§33§233333",
			"________________",
			"WQWQWQWQWQWQWQWQ",
			"QWQWQWQWQWQWQWQW",
			"QWQWQWQWQWQWQWQW",
			"WQQQWQWQWQWQWQWQ",
			"QWQWQWQWQWQWQWQW",
			"WQ♀QWQWQWQWQW♀WQ",
			"QWQWQWQWQWQWQQQW",
			"WQWQWQ♀♀♀♀WQWQWQ",
			"QWQWQW♀♀♀♀QWQWQW",
			"WQWQWQ♀♀♀♀WQWQWQ",
			"QWQWQWQWQWQWQWQW",
			"WQ♀QWQWQWQWQW♀WQ",
			"QWQWQWQWQWQWQWQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQWQWQWQWQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"QWQWQWQ♀♀WQWQWQW",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQW♀♀QWQWQWQ",
			"QWQWQWQ♀♀WQWQWQW",
			"WQWQWQWQQQWQWQWQ",
			"QWQWQWQQQWQWQWQW",
			"WQWQWQ♀QQ♀WQWQWQ",
			"QWQWQWQQQWQWQWQW",
			"W╔═◙═Q♀QQ♀W╗WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q╠═♂═WQWQWQ╣QWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q☼QWQWQWQWQ║QWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W╠═══Q♀QW♀W╣WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W☼WQWQ♀QW♀W║WQWQ",
			"Q║QWQWQWQWQƒQWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W╠══◙♂╗QW♀W║WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"WØWQWQ♀QW♀W×WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W║WQWQ♀QW♀W║WQWQ",
			"Q║QWQWQWQWQ║QWQW",
			"W╚══╗Q♀QW♀W║WQWQ",
			"QWQW║WQWQWQ║QWQW",
			"WQWQ║Q♀QW♀W║WQWQ",
			"QWQW║WQWQWQ║QWQW",
			"WQWQ║Q♀QW♀W×WQWQ",
			"QWQW║WQWQWQƒQWQW",
			"WQWQ║Q♀QW♀W║WQWQ",
			"QWQW║WQWQWQ║QWQW",
			"W╔══╝Q♀QW♀W╚══╗Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W╠═♂═══QWQWQWQ║Q",
			"Q╠═◙═══WQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQQQQ×W",
			"W║WQWQWQWQQQQQ║Q",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQQQQQQ║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q╠══◙══WQWQWQW║W",
			"W╠══♂══QWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"WØWQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ×Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QQQQQWQ════♂╣W",
			"W║QQQQQQW════◙╣Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQQQQQQQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q╠♂♂◙♂♂♂♂◙♂♂╗Q║W",
			"W║W♀WQ♀QW♀WQ×Q║Q",
			"Q║QWQWQWQW══╝Q║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"QØQWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQQQQ×W",
			"W║W♀WQ♀QW♀W═══╣Q",
			"Q║QWQWQWQWQWQWƒW",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q╠═◙════♂◙♂◙╗Q║W",
			"W║W♀WQ♀QW♀WQ×Q║Q",
			"Q║QWQWQWQQ══╝W║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"W║W♀WQ♀QW♀WQ♀Q×Q",
			"Q║QWQWQWQWQWQWƒW",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"QØQWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║QQWQWQWQWQWQ×Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W╚╗QWQWQWQWQWQ║Q",
			"QQ║WQWQWQWQWQW║W",
			"W╔╝QWQWQWQWQWQ║Q",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWW◙═╣Q",
			"QØQWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"W╠══WQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"W║WQWQWQWQWQWQ×Q",
			"Q║QWQWQWQWQWQW║W",
			"W☼WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQW═════╣Q",
			"Q║QWQWQWQWQWQW║W",
			"QØQWQWQWQWQWQW║W",
			"QØQWQWQWQWQWQW║W",
			"QØQWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"QØQWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W╠══WQWQWQWQWQ×Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW×W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"W╠═♂═QWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW×W",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║QWQWQWQWQWQW║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW◙═╣W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQWƒW",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQ═♂◙╣W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQQQQ║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQWQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q╠◙═QQQQQQQQQQ║Q",
			"QØQ♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQQQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"W║WQWQWQWQWQQQ║Q",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQQQQ║W",
			"W╠═♂═QWQWQWQQQ║Q",
			"Q☼QWQWQWQWQQQQ║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║QWQWQWQWQWQW║W",
			"Q║Q♀QW♀WQ♀QW♀W║W",
			"Q║WWWW╔═╗QQQQQ║Q",
			"W╚════╝W║WWWWW║W",
			"WWWWWWW╔╝WWWWW×W",
			"WWWWWW╔╝WWWWWW║W",
			"WWWWW╔╝WWWWWWW║W",
			"QQQQ╔╝QQQQQQQQ║Q",
			"QQ╔═╝QQQQQQQQQ║Q",
			"WW║WWWWWWWWWWW║W",
			"WW║W╔════◙════╝W",
			"WW║W║WWWWWWWWWWW",
			"W╔╝W╚═════◙♂══╗W",
			"Q║QQQQQQQQQQQQ║Q",
			"Q║QQQQQQQQQQQQ║Q",
			"W║WWWWWWWWWWWW║W",
			"W║WWWWWWWWWWQQ╣W",
			"W║WWWWWWWWôWQW║W",
			"W║WWWWWWWWWWQQ×W",
			"Q╚═♂════╗QQQQQ║Q",
			"QQQQQQQQ║QQQQQ║Q",
			"W╔══════╝WWWWW║Q",
			"W║WWWWWWWWWWWW║Q",
			"W║WWWWWWWWWWWW║Q",
			"W║WWWWWWWWWWWW║Q",
			"Q╠═════════♂══╣Q",
			"W║WQWQWQWQWQWQ║Q",
			"Q╠════════════╣W",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QW♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QW♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QW♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QW♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QW♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QW♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQWQW♀WQ♀QWQWQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQWQW♀WQ♀QWQWQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQWQW♀WQ♀QWQWQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QQ♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQ♀QW♀WQ♀QQ♀WQW",
			"WQWQWQWQWQWQWQWQ",
			"QWQWWW♀WQ♀QWQWQW",
			"WQWQWQWWWQWQWQWQ",
			"QWQWQWQWQWQWQWQW",
			"WQWQWQWQWQWQWQWQ",
			"XXXXWXXXXXXWXXXX",
			"6363333333333663",
			"3Y3Y3Y3333Y3Y3Y3",
			"ÊÊÊÊÊÊÊÊÊÊÊÊÊÊÊÊ",
			"ËËËËËËËËËËËËËËËË",
			"ÈÈÈÈÈÈÈÈÈÈÈÈÈÈÈÈ",
			"V33332Í33Í23333¤",
			"╩32233§33§333Z6F",
			"╦32232§33§23333╬",
			"╩32233§33§33333F",
			"╦32232§33§23333╬",
			"╩32233§33§├───┼F",
			"╦32232§33§└Î┴Î┬╬",
			"╩32233§33§└┴┴┴┬F",
			"╦32232§33§└┴┴┴┬╬",
			"╩32233§33§└┴┴┴┬F",
			"╦32232§33§└┴┴┴┬╬",
			"╩32233§33§└┘┴Ï┬F",
			"╦32232§33§└┘┴┘┬╬",
			"╩32233§33§└Ï┴┘┬F",
			"╦32232§33§└┘┴┘Ç╬",
			"╩32233§33§└Ï┴Ï┬F",
			"╦32232§33§└┘┴┘┬╬",
			"╩32233§33§¢¥¥¥┐F",
			"╦32232§33§23333╬",
			"╩33333§33§33333F",
			"╦33332§33§23333╬",
			"╩33333§33§33363F",
			"╦33332§33§23333╬",
			"╩Z3333§33§33333F",
			"╦33332§33§23333╬",
			"╩33333§33§33633F",
			"╦33332§33§23363╬",
			"╩33333§33§33333F",
			"╩33333§33§33363F",
			"╦33332§33§23333╬",
			"╩33333§33§33333F",
			"╦33332§33§23333╬",
			"╩13333§33§36333F",
			"╦11332§33§23333╬",
			"╩33333§33§33333F",
			"╦33332§33§23363╬",
			"╩33333§33§33333F",
			"╦33332§33§23333╬",
			"╩33333§33§33333F",
			"╦33332§33§23333╬",
			"╩33333§33§33333F",
			"╦33332§33§23333╬",
			"╩33333§33§33333F"
		};

		/// <summary>
		/// Map used for "1" and for any name getBg does not recognise. Its rows include escaped
		/// characters and characters beyond the Latin range; they reach GetTextureForChar
		/// unchanged, and under level 1 they are looked up as keys in
		/// TextureManager.backgroundTextures.
		/// </summary>
		private static string[] bg1 = new string[]
		{
			"3dBBcĐdBBcĐdBBc3",
			"\u0004dBBcĐdBBcĐdBBc\u0017",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBCcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc)",
			"\u0012dBBcĐdBBcĐdBBc4",
			"\u0008dBBcĐdBBcĐdBBc3",
			"\u0012dBBcĐdBBcĐdBBc\u0017",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0016dBBcĐdBBcĐdBBc!",
			"8dBBcĐdBBcĐdBBc%",
			"8dBBcĐdBBcĐdBBc!",
			"\u0004dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0016Ybb`ĐYbb`ĐYbb`)",
			"fffffĐffffĐfffff",
			"eeeeeĐeeeeĐeeeee",
			"gggggĐggggĐggggg",
			"\u0004WaaXĐWaaXĐWaaX3",
			"\u0008dBBcĐdBBcĐdBBc\u0017",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0016dBBcĐdBBcĐdBBc%",
			"7dBBcĐdBBcĐdBBc)",
			"7dBBcĐdBBcĐdBBc5",
			"\u0004dBBcĐdBBcĐdBBc4",
			"\u0008dBBcĐdBBcĐdBBc\u0017",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdCBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0016dBBcĐdBBcĐdBBc%",
			"9dBBcĐdBBcĐdBBc!",
			"\u0004dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0016dBBcĐdBBcĐdBBc!",
			"8dBBcĐdBBcĐdBBc%",
			"\u0004dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdBBcĐdBBc)",
			"\u0008Ybb`ĐYbb`ĐYbb`5",
			"\u0012333ćĈĉ33ćĈĉ3333",
			"\u00163533Đ333ĕĐ33535",
			"āāāāāĔāāāāĔāāāāā",
			"\u00043333Đ3334Đ3335\u0017",
			"\u0008333ćĈĉ33ćĈĉ333!",
			"\u0012WaaXĐWaaXĐWaaX%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐYbb`ĐdBBc!",
			"\u0012dBBcĐ8338ĐdBBc%",
			"\u0008dBBcĐ8338ĐdBBc!",
			"\u0012dBBcĐWaaXĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBCc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc)",
			"\u0012dBBcĐdBBcĐdBBc\u0017",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc!",
			"\u0012dBBcĐdBBcĐdBBc%",
			"\u0008dBBcĐdBBcĐdBBc)",
			"\u0012dBBcĐdBBcĐdBBc6",
			"\u0008dBBcĐdBBcĐdBBc\u0017",
			"\u0012dBBcĐdBBcĐdBBc!",
			"\u0008dBBcĐdBBcĐdBBc%",
			"\u0012dBBcĐdCBcĐdBBc)",
			"\u0016Ybb`ĐYbb`ĐYbb`3",
			"33333đ3333Đ3VVVV",
			"3533333333Đ3VVVV",
			"3333353333Đ3VVVV",
			"5333333563Đ3VVVV",
			"3333333553Đ3VVVV",
			"3333333353Đ33333",
			"",
			"5333333333Đ!\"#\"#",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"3333333333Đ%&'&'",
			"5555555555Đ!\"#\"#",
			"5777777775Đ%&'&'",
			"5766666675Đ!\"#\"#",
			"5763333675Đ%&'&'",
			"5763Đ33675Đ!\"#\"#",
			"5763Đ33675Đ%&'&'",
			"576ćĈĉ6675Đ!\"#\"#",
			"5777Đ77775Đ%&'&'",
			"5555Đ55555Đ!\"#\"#",
			"9833Đ33833Đ%&'&'",
			"3833Đ33833Đ!\"#\"#",
			"3838Đ83833Đ%&'&'",
			"4838Đ83833Đ)0101",
			"3838Đ83833Đ33343",
			"383ćĈĉ9838Đ83443",
			"āāāāĒāāāāāĒāāāāā",
			"ffffffffffffffff",
			"eeeeeeeeeeeeeeee",
			"eeeeeeeeeeeeeeee",
			"eeeeeeeeeeeeeeee",
			"eeeeeeeeeeeeeeee",
			"gggggggggggggggg",
			"pppppppppppppppp",
			"",
			"3333333333333936",
			"",
			"\u0002\u0003\u000433!\"#\"#\"#\"#\"#",
			"\u0006\u0007\u000833%&'&'&'&'&'",
			"\u0010\u0011\u001233!\"#\"#\"#\"#\"#",
			"\u0006\u0007\u000833%&'&'&'&'&'",
			"\u0010\u0011\u001233!\"#\"#\"#\"#\"#",
			"\u0006\u0007\u000833%&'&'&'&'&'",
			"\u0010\u0011\u001243!\"#\"#\"#\"#\"#",
			"\u0006\u0007\u000843%&'&'&'&'&'",
			"\u0010\u0011\u001233!\"#\"#\"#\"#\"#",
			"\u0006\u0007\u000833%&'&'&'&'&'",
			"\u0010\u0011\u001233!\"#\"#\"#\"#\"#",
			"\u0006\u0007\u000833%&'&'&'&'&'",
			"\u0010\u0011\u001233!\"#\"#\"#\"#\"#",
			"\u0014\u0015\u001633%&'&'&'&'&'",
			"\u00043339)0101010101",
			"\u0008333333333333338",
			"",
			"",
			"",
			"",
			"\u001233933333333433%",
			"\u00163\u0097\u009833333333333)",
			"35\u0099Ā533333353353",
			"\u00043@A333333433333",
			"\u00083@A333333333333",
			"\u00125@A533333353333",
			"\u00083@A33333333333\u0017",
			"\u00123@A33333333333!",
			"\u00085@A53333335@A5%",
			"",
			"\u00083@A333!\"#$3@A3%",
			"\u00125@A533%&'(7@A5!",
			"\u00083@A333)0123@A3%",
			"",
			"",
			"",
			"",
			"",
			"\u00083@A33!\"#$33@A3%",
			"\u00123@A33%&'(34@A3!",
			"\u00085@A53)01235@A5%",
			"",
			"",
			"",
			"",
			"\u00123@AĲĳĴ33ĲĳĴ@A3!",
			"\u00085@AıİĵĳĳĶİĥ@A5%",
			"\u00123@AĤĦħķĸĨĦĩ@A4!",
			"\u00163@AĤĦħķĸĨĦĩ@A3%",
			"35@AĤĦħķĸĨĦĩ@A5!",
			"\u00044@AĤĦħķĸĨĦĩ@A3%",
			"\u00083@AĤĦħķĸĨĦĩ@A3!",
			"\u00125@AĤĦħķĸĨĦĩ@A5%",
			"\u00083@AĠġġġġġġĢ@A3!",
			"\u00123@A33ē33ē33@A3%",
			"\u00088@A53Đ33Đ35@A5!",
			"\u00123@A33Đ33Đ33@A3%",
			"\u00163@A33Đ33Đ34@A3)",
			"Ą5@A5ĄĐ88ĐĄ5@A5Ą",
			"ąāĂăāąĔāāĔąāĂăāą",
			"Ć3@A3ĆĐ93ĐĆ3@A3Ć",
			"\u00045@A88Đ88Đ85@A53",
			"\u00083@A88Đ85Đ88@A3\u0017",
			"\u00123@A68Đ88Đ88@A3!",
			"\u00085@A58Đ88Đ85@A5%",
			"\u00124@A88Đ88Đ88@A3!",
			"\u00083@A88Đ78Đ88@A3%",
			"\u00125@A88Đ88Đ85@A5!",
			"\u00083@A48Đ88Đ88@A3%",
			"\u00123@A88Đ88Đ88@A3!",
			"\u00085@A58Đ88Đ85@A5%",
			"\u00123@A88Đ88Đ88@A3!",
			"\u00083@A88Đ88Đ68@A3%",
			"\u00125@A78Đ85Đ85@A8!",
			"\u00083@A88Đ88Đ88@A3%",
			"\u00123@A88Đ88Đ88@A3!",
			"\u00085@A58Đ88Đ85@A5%",
			"\u00123@A88Đ88Đ88@A3!",
			"\u00083@A88Đ78Đ88@A3%",
			"\u00125@A58Đ88Đ85@A5!",
			"\u00083@A88Đ88Đ88@A3%",
			"\u00123@A88Đ88Đ88@A3!",
			"\u00085@A68Đ88Đ85@A5%",
			"\u00123@A88Đ88Đ88@A3!",
			"\u00083@A88Đ88Đ88@A3%",
			"\u00125@A58Đ87Đ85@A5!",
			"\u00083@A88Đ88Đ88@A3%",
			"\u00123@A58Đ88Đ88@A3)",
			"\u00165@A86Đ88Đ88@A53",
			"Ą3@A9ĄĐ33ĐĄ3@A3Ą",
			"ąāĂăāąĒāāĒąāĂăāą",
			"",
			"",
			"",
			"",
			"",
			"\u00083@A3!\"#$333@A3%",
			"\u00125@A5%&'(535@A5!",
			"\u00089@A3)012633@A3%",
			"",
			"",
			"",
			"",
			"\u00126@A5Đ3334ē7@A5!",
			"\u00083@A9Đĕĕĕ9Đ3@A3%",
			"\u00123@A3Đ9ĕĕĕĐ4@A3!",
			"\u00085@A5ĐĕĕĕĕĐ5@A5%",
			"\u00123@A3Đĕĕĕ9Đ3@A3!",
			"\u00083@A3ĐĕĕĕĕĐ3@A3%",
			"\u00125@A5Đĕĕ9ĕĐ5@A5!",
			"\u00089@A3Đ9ĕĕĕĐ3@A3%",
			"\u00123@A3ĐĕĕĕĕĐ3@A3!",
			"\u00085@A5ĐĕĕĕĕĐ5@A5%",
			"\u00123@A3ĐĕĕĕĕĐ4@A3!",
			"\u00083@A3Đ9ĕĕĕĐ3@A3%",
			"\u00125@A7Đ4333Đ5@A5!",
			"\u00083@A3đ3333đ9@A3%",
			"\u00129@A33334333@A3!",
			"\u00085@A33333333@A5%",
			"\u00123@A33333333@A3!",
			"\u00083@A33333333@A3%",
			"\u00125@A33333333@A5!",
			"\u00083@A33333333@A4%",
			"",
			"",
			"",
			"",
			"",
			"",
			"3357575w\u008057575)0",
			"3575757w\u00807575753",
			"5757575w\u00805657575",
			"7575757w\u00807575757",
			"5767575w\u00805757575",
			"7575757w\u00807575757",
			"5757ippw\u0080ppr7575",
			"7575whhhhhh\u00805757",
			"5757whhhhhh\u00807575",
			"7575whhhhhh\u00805757",
			"5333whhhhhh\u00803335",
			"3333whhhhhh\u00803333",
			"5333w\u0085hhhh\u0085\u00803335",
			"5333whhhhhh\u00803335",
			"5333whhhhhh\u00803335",
			"5333w\u0085hhhh\u0086\u00804445",
			"5333whhhhhh\u00804445",
			"5333whhhhhh\u00804445",
			"5333w\u0085hhhh\u0085\u00804445",
			"5333\u0081ęhhhhĘ\u00843335",
			"54333w\u0085hh\u0085\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333w\u0085hh\u0085\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333w\u0086hh\u0085\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"54333w\u0085hh\u0085\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"53333w\u0085hh\u0085\u008033335",
			"ippppėhhhhĖppppr",
			"w\u0085hhhhhhhhhhhh\u0085v",
			"wh333hhhhhh333hv",
			"wh333hhhhhh333hv",
			"wh333hhhhhh333hv",
			"w\u0085hhhhhhhhhhhh\u0085v",
			"",
			"55333whhhh\u008033355",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"55333whhhh\u008033355",
			"53339w\u0085hh\u0085\u008033V35",
			"53333whhhh\u008033335",
			"55333whhhh\u008033355",
			"53333whhhh\u008033335",
			"53333w\u0086hh\u0085\u008033335",
			"55333whhhh\u008033355",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"55333whhhh\u008033355",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"55333whhhh\u008033355",
			"53333w\u0085hh\u0085\u008033335",
			"53333whhhh\u008033335",
			"55333whhhh\u008033355",
			"53333whhhh\u008033335",
			"53333w\u0085hh\u0085\u008033335",
			"55333whhhh\u008033375",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"55333w\u0085hh\u0086\u008033355",
			"53333whhhh\u008033335",
			"53333whhhh\u008033335",
			"57333whhhh\u008033355",
			"53333w\u0085hh\u0085\u008033345",
			"53333whhhh\u008033335",
			"55333whhhh\u008033355",
			"53333whhhh\u008033335",
			"54333whhhh\u008033335",
			"",
			"5383383333833835",
			"9333333333333335",
			"5333333333333335",
			"7VV3WaaaaaaaaaX5",
			"5VV3dCBBBBBBBCc5",
			"3VV3dBBBBBBBBBc5",
			"5VV3dBBBBBBBBBc5",
			"6VV3dBBBBBBBBBc5",
			"5VV3dBBBBBBBBBc8",
			"5VV3dBBBBBBBBBc5",
			"3VV3dBBBBBBBBBc5",
			"5VV3dBBBBBBBBBc5",
			"8VV3dCBBBBBBBCc5",
			"5333Ybbbbbbbbb`5",
			"5333333333333335",
			"5433888388838887",
			"5533888385838888",
			"5533888388838885",
			"6333888388838885",
			"5533333333333335",
			"3333WaX3WaX3WaX5",
			"3333dCc8dCc8dCc5",
			"3333dBc3dBc3dBc5",
			"3333dBc8dBc8dBc7",
			"3333dBc3dBc3dBc5",
			"3333dCc8dCc8dCc5",
			"3333dBc3dBc3dBc5",
			"3333dBc8dBc8dBc5",
			"3333dBc3dBc3dBc5",
			"5333dCc8dCc8dCc5",
			"5333Yb`3Yb`3Yb`5",
			"5333333333333335",
			"533V333333333335",
			"5533333333333355",
			"7559933333399555",
			"5559933333399555",
			"5559934333399558",
			"5859933333399555",
			"5559933333399557",
			"5559933333399555",
			"5559933333399535",
			"5559933343399555",
			"5559933333399555",
			"5559933333399555",
			"3333333333333333",
			"",
			"33333343339!\"#\"#",
			"33333333339%&'&'",
			"77333333333!\"#\"#",
			"\u0002\u0003\u000493333333%&'&'",
			"\u0006\u0007\u000899333334!\"#\"#",
			"\u0010\u0011\u001299393333%&'&'",
			"\u0006\u0007\u000899333433!\"#\"#",
			"\u0010\u0011\u001299333335%&'&'",
			"\u0006\u0007\u000899333333!\"#\"#",
			"\u0010\u0011\u001299333333%&'&'",
			"\u0006\u0007\u000899333334!\"#\"#",
			"\u0010\u0011\u001299333333%&'&'",
			"\u0006\u0007\u000899433353!\"#\"#",
			"\u0010\u0011\u001259333333%&'&'",
			"\u0006\u0007\u000899333339!\"#\"#",
			"\u0010\u0011\u0012ĕ5333333%&'&'",
			"\u0014\u0015\u001699338338)0101",
			"ffffffffffffffff",
			"eeeeeeeeeeeeeeee",
			"gggggggggggggggg",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"8339933333399%&'",
			"\u0002\u0003\u00049333533359!\"#",
			"\u0006\u0007\u00089933333399%&'",
			"\u0010\u0011\u0012993333339ĕ)01"
		};

		/// <summary>
		/// Runs after the static field initialisers above, so the fill animations already exist.
		/// Setting MUTED here also sets bgGrayColor to the 0.75 grey, so Draw never sees an unset
		/// tint.
		/// </summary>
		static Background() {
			Background.SetBgColorMode(Background.BgColorMode.MUTED);
		}

		/// <summary>
		/// Private, so instances exist only through Load, which fills charArr and bgAnims before
		/// handing one out.
		/// </summary>
		private Background() {
		}

		/// <summary>
		/// Returns the stored mode only. bgGrayColor may no longer match it if other code or Draw's
		/// level 5 alarm branch has written the tint directly.
		/// </summary>
		public static Background.BgColorMode GetBgColorMode() {
			return colorMode;
		}

		/// <summary>
		/// Stores the mode and copies the matching grey into bgGrayColor. Each enum member has a
		/// branch, so a valid mode always leaves the tint consistent with colorMode. A value
		/// outside the enum would change colorMode but leave bgGrayColor as it was.
		/// </summary>
		public static void SetBgColorMode(Background.BgColorMode mode) {
			colorMode = mode;
			if (mode == Background.BgColorMode.NORMAL) {
				bgGrayColor = DARK_MODE_WHITE;
				return;
			}
			if (mode == Background.BgColorMode.MUTED) {
				bgGrayColor = DARK_MODE_MUTED;
				return;
			}
			if (mode == Background.BgColorMode.DARK) {
				bgGrayColor = DARK_MODE_DARK;
			}
		}

		/// <summary>
		/// Cycles NORMAL to MUTED to DARK and back to NORMAL through SetBgColorMode. The early
		/// returns matter: without them, later checks would see the mode just set and advance
		/// again. Starting from NORMAL, all three branches would run and end back at NORMAL.
		/// </summary>
		public static void NextBgColorMode() {
			if (colorMode == Background.BgColorMode.NORMAL) {
				Background.SetBgColorMode(Background.BgColorMode.MUTED);
				return;
			}
			if (colorMode == Background.BgColorMode.MUTED) {
				Background.SetBgColorMode(Background.BgColorMode.DARK);
				return;
			}
			if (colorMode == Background.BgColorMode.DARK) {
				Background.SetBgColorMode(Background.BgColorMode.NORMAL);
			}
		}

		/// <summary>
		/// Reverse cycle, NORMAL to DARK to MUTED to NORMAL. It relies on the early returns in the
		/// same way, so each call takes exactly one step.
		/// </summary>
		public static void PrevBgColorMode() {
			if (colorMode == Background.BgColorMode.NORMAL) {
				Background.SetBgColorMode(Background.BgColorMode.DARK);
				return;
			}
			if (colorMode == Background.BgColorMode.MUTED) {
				Background.SetBgColorMode(Background.BgColorMode.NORMAL);
				return;
			}
			if (colorMode == Background.BgColorMode.DARK) {
				Background.SetBgColorMode(Background.BgColorMode.MUTED);
			}
		}

		/// <summary>
		/// Creates the background and builds its initial window. Each of the 15 passes builds the
		/// row for the current posY, inserts it at index 0, then increments posY. Afterwards the
		/// starting row sits at the bottom (index 14), start + 14 sits at the top, and posY equals
		/// start + 15. Example: start 0 over a 300-string map builds rows from indices 299 down to
		/// 285, with 299 drawn lowest.
		/// </summary>
		public static Background Load(string filename) {
			Background background = new Background();
			// getBg returns one of the static arrays itself, so any write to charArr would change
			// that map for every later Load of it.
			background.charArr = Background.getBg(filename);
			for (int i = 0; i < tilesInScreenY; i++) {
				// The order matters. Inserting at the front before incrementing posY is what puts
				// the newest row at the top of the screen; using Add instead would turn the window
				// upside down.
				background.bgAnims.Insert(0, background.GetRow());
				background.posY++;
			}
			// Static, so this assignment applies to every instance; it runs on each Load with the
			// same value.
			Background.gameAreaTopLeft = new Point(128, 0);
			return background;
		}

		/// <summary>
		/// Turns posY, a row count from the bottom of the map, into an index into charArr and
		/// builds one list of tiles from that string. The scene current at this call decides every
		/// tile in the row, and the result is not rebuilt later.
		/// </summary>
		public List<Animation> GetRow() {
			int rowFromBottom = this.posY;
			// Clamp at the top of the map. Once posY reaches charArr.Length, the index below works
			// out to 0, so every further row repeats charArr[0]. Example with 300 strings: posY
			// 400 becomes 299, which gives index 0.
			if (rowFromBottom >= this.charArr.Length) {
				rowFromBottom = this.charArr.Length - 1;
			}
			// Counts from the end of the array. With 300 strings, posY 0 reads index 299, posY 10
			// reads 289, and posY 299 reads 0.
			int rowIndex = this.charArr.Length - rowFromBottom - 1;
			// At posY equal to tilesInScreenY (15), the index moves one string further down. That
			// makes posY 15 read the same string as posY 14: with 300 strings, both give index
			// 285.
			if (this.posY == tilesInScreenY) {
				rowIndex++;
			}
			List<Animation> row = new List<Animation>();
			// PadRight with '\0' brings rows shorter than 16 characters up to 16, so Draw always
			// finds 16 cells in each row. Longer rows are not cut: their extra cells are built and
			// updated, but Draw reads only the first 16.
			foreach (char charFromArray in this.charArr[rowIndex].PadRight(tilesInScreenX, '\0').ToCharArray()) {
				row.Add(this.GetTextureForChar(charFromArray));
			}
			return row;
		}

		/// <summary>
		/// Maps one map character to an Animation according to SceneManager.sceneID at call time.
		/// LEVEL_1 is resolved entirely by its own branch. LEVEL_4, LEVEL_5 and LEVEL_6 check their
		/// own characters first and break to the shared switch for anything else, and every other
		/// scene goes straight to the shared switch. Because the scene branches run first, a
		/// character such as 'q' is a palm piece under LEVEL_4 and LEVEL_5 but an ice tile under
		/// other scenes.
		/// </summary>
		public Animation GetTextureForChar(char c) {
			switch (SceneManager.sceneID) {
			// Level 1: the three water characters return the stored TextureManager animations as
			// they are, without MakeAnim. Every other character goes to GetTextureForCharLvl1, so
			// level 1 never reaches the shared switch or its exception handler.
			case SceneManager.SceneID.LEVEL_1:
				if (c.Equals('e')) {
					return TextureManager.shared_water_m_anim;
				}
				if (c.Equals('f')) {
					return TextureManager.shared_water_n_anim;
				}
				if (c.Equals('g')) {
					return TextureManager.shared_water_s_anim;
				}
				return this.GetTextureForCharLvl1(c);
			// Level 4: palm pieces, a monkey and steam. The palm characters map to the same
			// TextureManager members as under LEVEL_5. Any character not listed breaks out to the
			// shared switch, which is how this level's earth and water characters are resolved.
			case SceneManager.SceneID.LEVEL_4:
				if (c.Equals('s')) {
					return TextureManager.lvl5_bg_palm_c.MakeAnim();
				}
				if (c.Equals('y')) {
					return TextureManager.lvl5_bg_palm_sw.MakeAnim();
				}
				if (c.Equals('ϰ')) {
					return TextureManager.lvl5_bg_palm_sw_1.MakeAnim();
				}
				if (c.Equals('Ϯ')) {
					return TextureManager.lvl5_bg_palm_sw_2.MakeAnim();
				}
				if (c.Equals('Y')) {
					return TextureManager.lvl5_bg_palm_swr.MakeAnim();
				}
				if (c.Equals('x')) {
					return TextureManager.lvl5_bg_palm_s.MakeAnim();
				}
				if (c.Equals('c')) {
					return TextureManager.lvl5_bg_palm_se.MakeAnim();
				}
				if (c.Equals('D')) {
					return TextureManager.lvl5_bg_palm_ser.MakeAnim();
				}
				if (c.Equals('d')) {
					return TextureManager.lvl5_bg_palm_e.MakeAnim();
				}
				if (c.Equals('e')) {
					return TextureManager.lvl5_bg_palm_ne.MakeAnim();
				}
				if (c.Equals('E')) {
					return TextureManager.lvl5_bg_palm_ner.MakeAnim();
				}
				if (c.Equals('w')) {
					return TextureManager.lvl5_bg_palm_n.MakeAnim();
				}
				if (c.Equals('q')) {
					return TextureManager.lvl5_bg_palm_nw.MakeAnim();
				}
				if (c.Equals('Q')) {
					return TextureManager.lvl5_bg_palm_nwr.MakeAnim();
				}
				if (c.Equals('a')) {
					return TextureManager.lvl5_bg_palm_w.MakeAnim();
				}
				if (c.Equals('ϭ')) {
					return TextureManager.lvl5_bg_palm_add.MakeAnim();
				}
				if (c.Equals('ϗ')) {
					return TextureManager.lvl4_bg_monkey.MakeAnim();
				}
				if (c.Equals('♠')) {
					return TextureManager.lvl5_bg_steam3.MakeAnim();
				}
				break;
			// Level 5: roads, walls, palms, props and digits. Many box-drawing characters, such as
			// '║' and '─', are claimed here, so under this scene they never reach the pipe and
			// dirt tiles the shared switch gives them elsewhere.
			case SceneManager.SceneID.LEVEL_5:
				if (c.Equals('║')) {
					return TextureManager.lvl5_bg_road_ns.MakeAnim();
				}
				if (c.Equals('═')) {
					return TextureManager.lvl5_bg_road_we.MakeAnim();
				}
				if (c.Equals('╗')) {
					return TextureManager.lvl5_bg_road_sw.MakeAnim();
				}
				if (c.Equals('╝')) {
					return TextureManager.lvl5_bg_road_nw.MakeAnim();
				}
				if (c.Equals('╔')) {
					return TextureManager.lvl5_bg_road_es.MakeAnim();
				}
				if (c.Equals('╚')) {
					return TextureManager.lvl5_bg_road_ne.MakeAnim();
				}
				if (c.Equals('╣')) {
					return TextureManager.lvl5_bg_road_nsw.MakeAnim();
				}
				if (c.Equals('╠')) {
					return TextureManager.lvl5_bg_road_nes.MakeAnim();
				}
				if (c.Equals('◙')) {
					return TextureManager.lvl5_bg_road_e.MakeAnim();
				}
				if (c.Equals('♀')) {
					return TextureManager.lvl5_bg_road_w.MakeAnim();
				}
				if (c.Equals('♂')) {
					return TextureManager.lvl5_bg_road_s.MakeAnim();
				}
				if (c.Equals('♪')) {
					return TextureManager.lvl5_bg_road_n.MakeAnim();
				}
				if (c.Equals('╩')) {
					return TextureManager.lvl5_bg_road_new.MakeAnim();
				}
				if (c.Equals('╦')) {
					return TextureManager.lvl5_bg_road_esw.MakeAnim();
				}
				if (c.Equals('╬')) {
					return TextureManager.lvl5_bg_road_nesw.MakeAnim();
				}
				if (c.Equals('.')) {
					return TextureManager.lvl5_bg_road_takir.MakeAnim();
				}
				if (c.Equals(',')) {
					return TextureManager.lvl5_bg_road_takir_end.MakeAnim();
				}
				if (c.Equals(':')) {
					return TextureManager.lvl5_bg_road_takir_sand.MakeAnim();
				}
				if (c.Equals('┌')) {
					return TextureManager.lvl5_bg_walls_es.MakeAnim();
				}
				if (c.Equals('┬')) {
					return TextureManager.lvl5_bg_walls_esw.MakeAnim();
				}
				if (c.Equals('└')) {
					return TextureManager.lvl5_bg_walls_ne.MakeAnim();
				}
				if (c.Equals('├')) {
					return TextureManager.lvl5_bg_walls_nes.MakeAnim();
				}
				if (c.Equals('┼')) {
					return TextureManager.lvl5_bg_walls_nesw.MakeAnim();
				}
				if (c.Equals('┴')) {
					return TextureManager.lvl5_bg_walls_new.MakeAnim();
				}
				if (c.Equals('│')) {
					return TextureManager.lvl5_bg_walls_ns.MakeAnim();
				}
				if (c.Equals('┤')) {
					return TextureManager.lvl5_bg_walls_nsw.MakeAnim();
				}
				if (c.Equals('┘')) {
					return TextureManager.lvl5_bg_walls_nw.MakeAnim();
				}
				if (c.Equals('┐')) {
					return TextureManager.lvl5_bg_walls_sw.MakeAnim();
				}
				if (c.Equals('─')) {
					return TextureManager.lvl5_bg_walls_ew.MakeAnim();
				}
				if (c.Equals('¢')) {
					return TextureManager.lvl5_bg_walls_w_up.MakeAnim();
				}
				if (c.Equals('¥')) {
					return TextureManager.lvl5_bg_walls_w_down.MakeAnim();
				}
				if (c.Equals('☺')) {
					return TextureManager.lvl5_bg_walls_w_left.MakeAnim();
				}
				if (c.Equals('☻')) {
					return TextureManager.lvl5_bg_walls_w_right.MakeAnim();
				}
				if (c.Equals('♥')) {
					return TextureManager.lvl5_bg_walls_w_L.MakeAnim();
				}
				if (c.Equals('♦')) {
					return TextureManager.lvl5_bg_walls_w_J.MakeAnim();
				}
				if (c.Equals('♣')) {
					return TextureManager.lvl5_bg_walls_gate_little.MakeAnim();
				}
				if (c.Equals('♠')) {
					return TextureManager.lvl5_bg_steam3.MakeAnim();
				}
				if (c.Equals('◘')) {
					return TextureManager.lvl5_bg_plant.MakeAnim();
				}
				if (c.Equals('○')) {
					return TextureManager.lvl5_bg_shai_halud.MakeAnim();
				}
				if (c.Equals('s')) {
					return TextureManager.lvl5_bg_palm_c.MakeAnim();
				}
				if (c.Equals('y')) {
					return TextureManager.lvl5_bg_palm_sw.MakeAnim();
				}
				if (c.Equals('ϰ')) {
					return TextureManager.lvl5_bg_palm_sw_1.MakeAnim();
				}
				if (c.Equals('Ϯ')) {
					return TextureManager.lvl5_bg_palm_sw_2.MakeAnim();
				}
				if (c.Equals('Y')) {
					return TextureManager.lvl5_bg_palm_swr.MakeAnim();
				}
				if (c.Equals('x')) {
					return TextureManager.lvl5_bg_palm_s.MakeAnim();
				}
				if (c.Equals('c')) {
					return TextureManager.lvl5_bg_palm_se.MakeAnim();
				}
				if (c.Equals('D')) {
					return TextureManager.lvl5_bg_palm_ser.MakeAnim();
				}
				if (c.Equals('d')) {
					return TextureManager.lvl5_bg_palm_e.MakeAnim();
				}
				if (c.Equals('e')) {
					return TextureManager.lvl5_bg_palm_ne.MakeAnim();
				}
				if (c.Equals('E')) {
					return TextureManager.lvl5_bg_palm_ner.MakeAnim();
				}
				if (c.Equals('w')) {
					return TextureManager.lvl5_bg_palm_n.MakeAnim();
				}
				if (c.Equals('q')) {
					return TextureManager.lvl5_bg_palm_nw.MakeAnim();
				}
				if (c.Equals('Q')) {
					return TextureManager.lvl5_bg_palm_nwr.MakeAnim();
				}
				if (c.Equals('a')) {
					return TextureManager.lvl5_bg_palm_w.MakeAnim();
				}
				if (c.Equals('ϭ')) {
					return TextureManager.lvl5_bg_palm_add.MakeAnim();
				}
				if (c.Equals('C')) {
					return TextureManager.lvl5_bg_cactus.MakeAnim();
				}
				if (c.Equals('W')) {
					return TextureManager.lvl5_bg_waterwell.MakeAnim();
				}
				if (c.Equals('S')) {
					return TextureManager.lvl5_bg_stones.MakeAnim();
				}
				if (c.Equals('P')) {
					return TextureManager.lvl5_bg_palm.MakeAnim();
				}
				if (c.Equals('B')) {
					return TextureManager.lvl5_bg_palm_rich.MakeAnim();
				}
				if (c.Equals('J')) {
					return TextureManager.lvl5_bg_palm_j.MakeAnim();
				}
				// Digits '1' to '9' select lvl5_bg_takir[1] to [9] by comparing against the first
				// character of i.ToString(). '0' is not matched here and has no case in the shared
				// switch either, so it ends in that switch's default.
				for (int i = 1; i < 10; i++) {
					if (c.Equals(i.ToString()[0])) {
						return TextureManager.lvl5_bg_takir[i].MakeAnim();
					}
				}
				// Calls MakeAnim with two random arguments, Misc.rand.Next(4) in 0..3 and Next(7)
				// in 0..6. Cells with this character can therefore differ from one another, and
				// each cell's choice is fixed once its row is built.
				if (c.Equals('㗠')) {
					return TextureManager.lvl5_bg_buriki_sheet.MakeAnim(Misc.rand.Next(4), Misc.rand.Next(7));
				}
				break;
			// Level 6: digits and letters index into the lava-rock and earth-rock arrays, and
			// further symbols give burned trees, trenches, walls, graves and other props.
			// Lava-rock indices go beyond the digits: 'b' reads lvl6_lava_rocks[11], 'a' [33], 'r'
			// [77] and 'x' [99], so that array has to reach those indices.
			case SceneManager.SceneID.LEVEL_6:
				if (c.Equals('1')) {
					return TextureManager.lvl6_lava_rocks[1].MakeAnim();
				}
				if (c.Equals('2')) {
					return TextureManager.lvl6_lava_rocks[2].MakeAnim();
				}
				if (c.Equals('3')) {
					return TextureManager.lvl6_lava_rocks[3].MakeAnim();
				}
				if (c.Equals('4')) {
					return TextureManager.lvl6_lava_rocks[4].MakeAnim();
				}
				if (c.Equals('5')) {
					return TextureManager.lvl6_lava_rocks[5].MakeAnim();
				}
				if (c.Equals('6')) {
					return TextureManager.lvl6_lava_rocks[6].MakeAnim();
				}
				if (c.Equals('7')) {
					return TextureManager.lvl6_lava_rocks[7].MakeAnim();
				}
				if (c.Equals('8')) {
					return TextureManager.lvl6_lava_rocks[8].MakeAnim();
				}
				if (c.Equals('9')) {
					return TextureManager.lvl6_lava_rocks[9].MakeAnim();
				}
				if (c.Equals('b')) {
					return TextureManager.lvl6_lava_rocks[11].MakeAnim();
				}
				if (c.Equals('a')) {
					return TextureManager.lvl6_lava_rocks[33].MakeAnim();
				}
				if (c.Equals('r')) {
					return TextureManager.lvl6_lava_rocks[77].MakeAnim();
				}
				if (c.Equals('x')) {
					return TextureManager.lvl6_lava_rocks[99].MakeAnim();
				}
				// The letters 'Q','W','E','A','S','D','Y','X','C' take elements 7,8,9,4,5,6,1,2,3
				// of lvl6_rocks_earth. Under this scene they override the meanings the shared
				// switch gives these letters, such as 'Q' as a level 2 tile.
				if (c.Equals('Q')) {
					return TextureManager.lvl6_rocks_earth[7].MakeAnim();
				}
				if (c.Equals('W')) {
					return TextureManager.lvl6_rocks_earth[8].MakeAnim();
				}
				if (c.Equals('E')) {
					return TextureManager.lvl6_rocks_earth[9].MakeAnim();
				}
				if (c.Equals('A')) {
					return TextureManager.lvl6_rocks_earth[4].MakeAnim();
				}
				if (c.Equals('S')) {
					return TextureManager.lvl6_rocks_earth[5].MakeAnim();
				}
				if (c.Equals('D')) {
					return TextureManager.lvl6_rocks_earth[6].MakeAnim();
				}
				if (c.Equals('Y')) {
					return TextureManager.lvl6_rocks_earth[1].MakeAnim();
				}
				if (c.Equals('X')) {
					return TextureManager.lvl6_rocks_earth[2].MakeAnim();
				}
				if (c.Equals('C')) {
					return TextureManager.lvl6_rocks_earth[3].MakeAnim();
				}
				if (c.Equals('☺')) {
					return TextureManager.lvl6_rocks_earth[11].MakeAnim();
				}
				if (c.Equals('☻')) {
					return TextureManager.lvl6_rocks_earth[33].MakeAnim();
				}
				if (c.Equals('♣')) {
					return TextureManager.lvl6_rocks_earth[77].MakeAnim();
				}
				if (c.Equals('♦')) {
					return TextureManager.lvl6_rocks_earth[99].MakeAnim();
				}
				if (c.Equals('t')) {
					return TextureManager.lvl6_bg_burned_trees_c.MakeAnim();
				}
				if (c.Equals('➀')) {
					return TextureManager.lvl6_bg_burned_trees_e.MakeAnim();
				}
				if (c.Equals('➁')) {
					return TextureManager.lvl6_bg_burned_trees_n.MakeAnim();
				}
				if (c.Equals('➂')) {
					return TextureManager.lvl6_bg_burned_trees_ne.MakeAnim();
				}
				if (c.Equals('➃')) {
					return TextureManager.lvl6_bg_burned_trees_ner.MakeAnim();
				}
				if (c.Equals('➄')) {
					return TextureManager.lvl6_bg_burned_trees_nw.MakeAnim();
				}
				if (c.Equals('➅')) {
					return TextureManager.lvl6_bg_burned_trees_nwr.MakeAnim();
				}
				if (c.Equals('➆')) {
					return TextureManager.lvl6_bg_burned_trees_s.MakeAnim();
				}
				if (c.Equals('➇')) {
					return TextureManager.lvl6_bg_burned_trees_se.MakeAnim();
				}
				if (c.Equals('➈')) {
					return TextureManager.lvl6_bg_burned_trees_ser.MakeAnim();
				}
				if (c.Equals('➉')) {
					return TextureManager.lvl6_bg_burned_trees_sw.MakeAnim();
				}
				if (c.Equals('◑')) {
					return TextureManager.lvl6_bg_burned_trees_swr.MakeAnim();
				}
				if (c.Equals('◐')) {
					return TextureManager.lvl6_bg_burned_trees_w.MakeAnim();
				}
				// 'o' reads element 5 of lvl6_rocks_lava; outside level 6 the same letter becomes
				// the ninth ice tile in the shared switch.
				if (c.Equals('o')) {
					return TextureManager.lvl6_rocks_lava[5].MakeAnim();
				}
				// 'L' and 'R' are rails under level 6, while the shared switch maps them to level
				// 1's left and right tiles.
				if (c.Equals('L')) {
					return TextureManager.lvl6_bg_rail_l.MakeAnim();
				}
				if (c.Equals('R')) {
					return TextureManager.lvl6_bg_rail_r.MakeAnim();
				}
				if (c.Equals('+')) {
					return TextureManager.lvl6_bg_grave1.MakeAnim();
				}
				if (c.Equals('☦')) {
					return TextureManager.lvl6_bg_grave1_a.MakeAnim();
				}
				if (c.Equals('T')) {
					return TextureManager.lvl6_bg_treshina.MakeAnim();
				}
				// '.' and ',' are skull and skeleton tiles under level 6, but LEVEL_5 claims the
				// same two characters for its takir pieces.
				if (c.Equals('.')) {
					return TextureManager.lvl6_bg_skull.MakeAnim();
				}
				if (c.Equals(',')) {
					return TextureManager.lvl6_bg_skeleton.MakeAnim();
				}
				if (c.Equals('-')) {
					return TextureManager.lvl6_bg_skeleton_cow.MakeAnim();
				}
				if (c.Equals('k')) {
					return TextureManager.lvl6_bg_kristall_little.MakeAnim();
				}
				if (c.Equals('c')) {
					return TextureManager.lvl6_env_kristall.MakeAnim();
				}
				if (c.Equals('≂')) {
					return TextureManager.lvl6_bg_skull_a.MakeAnim();
				}
				if (c.Equals('≛')) {
					return TextureManager.lvl6_bg_skeleton_a.MakeAnim();
				}
				if (c.Equals('≜')) {
					return TextureManager.lvl6_bg_skeleton_cow_a.MakeAnim();
				}
				if (c.Equals('≎')) {
					return TextureManager.lvl6_bg_kristall_little_a.MakeAnim();
				}
				if (c.Equals('≗')) {
					return TextureManager.lvl6_env_kristall_a.MakeAnim();
				}
				if (c.Equals('♚')) {
					return TextureManager.lvl6_bg_schlagbaum_nw.MakeAnim();
				}
				if (c.Equals('♛')) {
					return TextureManager.lvl6_bg_schlagbaum_ne.MakeAnim();
				}
				if (c.Equals('★')) {
					return TextureManager.lvl6_bg_schlagbaum_sw.MakeAnim();
				}
				if (c.Equals('✪')) {
					return TextureManager.lvl6_bg_schlagbaum_se.MakeAnim();
				}
				if (c.Equals('g')) {
					return TextureManager.lvl6_bg_okopy_ew.MakeAnim();
				}
				if (c.Equals('➊')) {
					return TextureManager.lvl6_bg_okopy_es.MakeAnim();
				}
				if (c.Equals('➋')) {
					return TextureManager.lvl6_bg_okopy_esw.MakeAnim();
				}
				if (c.Equals('➌')) {
					return TextureManager.lvl6_bg_okopy_ne.MakeAnim();
				}
				if (c.Equals('➍')) {
					return TextureManager.lvl6_bg_okopy_nes.MakeAnim();
				}
				if (c.Equals('➎')) {
					return TextureManager.lvl6_bg_okopy_nesw.MakeAnim();
				}
				if (c.Equals('➏')) {
					return TextureManager.lvl6_bg_okopy_new.MakeAnim();
				}
				if (c.Equals('➐')) {
					return TextureManager.lvl6_bg_okopy_ns.MakeAnim();
				}
				if (c.Equals('➑')) {
					return TextureManager.lvl6_bg_okopy_nsw.MakeAnim();
				}
				if (c.Equals('➒')) {
					return TextureManager.lvl6_bg_okopy_nw.MakeAnim();
				}
				if (c.Equals('➓')) {
					return TextureManager.lvl6_bg_okopy_sw.MakeAnim();
				}
				if (c.Equals('ℕ')) {
					return TextureManager.lvl6_bg_okopy_nend.MakeAnim();
				}
				if (c.Equals('ℂ')) {
					return TextureManager.lvl6_bg_okopy_send.MakeAnim();
				}
				if (c.Equals('ℍ')) {
					return TextureManager.lvl6_bg_okopy_wend.MakeAnim();
				}
				if (c.Equals('ℙ')) {
					return TextureManager.lvl6_bg_okopy_eend.MakeAnim();
				}
				if (c.Equals('ᴀ')) {
					return TextureManager.lvl6_bg_walls_es.MakeAnim();
				}
				if (c.Equals('ᴃ')) {
					return TextureManager.lvl6_bg_walls_esw.MakeAnim();
				}
				if (c.Equals('ᴄ')) {
					return TextureManager.lvl6_bg_walls_ne.MakeAnim();
				}
				if (c.Equals('ᴅ')) {
					return TextureManager.lvl6_bg_walls_nes.MakeAnim();
				}
				if (c.Equals('ᴦ')) {
					return TextureManager.lvl6_bg_walls_nesw.MakeAnim();
				}
				if (c.Equals('ᴪ')) {
					return TextureManager.lvl6_bg_walls_new.MakeAnim();
				}
				if (c.Equals('ᴚ')) {
					return TextureManager.lvl6_bg_walls_ns.MakeAnim();
				}
				if (c.Equals('ᵹ')) {
					return TextureManager.lvl6_bg_walls_nsw.MakeAnim();
				}
				if (c.Equals('ᶘ')) {
					return TextureManager.lvl6_bg_walls_nw.MakeAnim();
				}
				if (c.Equals('ᵿ')) {
					return TextureManager.lvl6_bg_walls_sw.MakeAnim();
				}
				// Lowercase 'w' is the east-west wall here and overrides the shared switch's
				// second ice tile for this scene.
				if (c.Equals('w')) {
					return TextureManager.lvl6_bg_walls_ew.MakeAnim();
				}
				if (c.Equals('₪')) {
					return TextureManager.lvl6_bg_stena_truba.MakeAnim();
				}
				if (c.Equals('₩')) {
					return TextureManager.lvl6_bg_walls_nend.MakeAnim();
				}
				if (c.Equals('円')) {
					return TextureManager.lvl6_bg_walls_send.MakeAnim();
				}
				if (c.Equals('₮')) {
					return TextureManager.lvl6_bg_walls_wend.MakeAnim();
				}
				if (c.Equals('₭')) {
					return TextureManager.lvl6_bg_walls_eend.MakeAnim();
				}
				if (c.Equals('д')) {
					return TextureManager.lvl6_bg_altar.MakeAnim();
				}
				if (c.Equals('й')) {
					return TextureManager.lvl6_bg_garg.MakeAnim();
				}
				if (c.Equals('б')) {
					return TextureManager.lvl6_bg_waterwell_hell.MakeAnim();
				}
				if (c.Equals('п')) {
					return TextureManager.lvl6_bg_grave2_a.MakeAnim();
				}
				if (c.Equals('и')) {
					return TextureManager.lvl6_bg_kamni.MakeAnim();
				}
				if (c.Equals('ь')) {
					return TextureManager.lvl6_bg_kamni_a.MakeAnim();
				}
				// Seventeen consecutive character codes, 9398 to 9414, map in order to
				// lvl6_bg_pipe[0] to [16]; for example, code 9400 gives element 2.
				for (int i = 0; i < 17; i++) {
					if (c.Equals((char)(9398 + i))) {
						return TextureManager.lvl6_bg_pipe[i].MakeAnim();
					}
				}
				// Fifteen codes, 9424 to 9438, map to lvl6_bg_dorogi[0] to [14]. Both loops run
				// only after every explicit level 6 check above has failed.
				for (int j = 0; j < 15; j++) {
					if (c.Equals((char)(9424 + j))) {
						return TextureManager.lvl6_bg_dorogi[j].MakeAnim();
					}
				}
				if (c.Equals('Ϣ')) {
					return TextureManager.lvl6_bg_kokokust.MakeAnim();
				}
				if (c.Equals('Έ')) {
					return TextureManager.lvl6_bg_after_grass.MakeAnim();
				}
				if (c.Equals('Γ')) {
					return TextureManager.lvl6_bg_after_tree.MakeAnim();
				}
				if (c.Equals('Ώ')) {
					return TextureManager.lvl6_bg_after_wheat.MakeAnim();
				}
				if (c.Equals('ΐ')) {
					return TextureManager.lvl6_bg_after_apple.MakeAnim();
				}
				if (c.Equals('ά')) {
					return TextureManager.lvl6_bg_after_road.MakeAnim();
				}
				if (c.Equals('ɟ')) {
					return TextureManager.lvl6_bg_after_wheat_w.MakeAnim();
				}
				if (c.Equals('ɠ')) {
					return TextureManager.lvl6_bg_after_wheat_e.MakeAnim();
				}
				if (c.Equals('ɧ')) {
					return TextureManager.lvl6_bg_after_wheat_s.MakeAnim();
				}
				if (c.Equals('ɨ')) {
					return TextureManager.lvl6_bg_after_wheat_se.MakeAnim();
				}
				if (c.Equals('ɤ')) {
					return TextureManager.lvl6_bg_after_wheat_sw.MakeAnim();
				}
				if (c.Equals('ɮ')) {
					return TextureManager.lvl6_bg_after_road_s.MakeAnim();
				}
				if (c.Equals('ɲ')) {
					return TextureManager.lvl6_bg_after_stone_grass.MakeAnim();
				}
				// Level 6 characters not matched above continue into the shared switch, like those
				// of levels 4 and 5.
				break;
			}
			Animation result;
			// The shared switch covers the level 1 to level 4 tile sets plus a few others, and it
			// is the fallback for levels 4 to 6. Only NullReferenceException is caught: the
			// character and exception are logged and the cell gets noBg. Exceptions raised in the
			// scene branches above are outside this handler.
			try {
				switch (c) {
				// Digits '1' to '6' give lvl1_bg_1 to lvl1_bg_6, '7' gives the wheat tile and '8'
				// the scarecrow. LEVEL_5 and LEVEL_6 intercept digits before this point, and '9'
				// has no case here, so outside those scenes it ends in the default.
				case '1':
					result = TextureManager.lvl1_bg_1.MakeAnim();
					break;
				case '2':
					result = TextureManager.lvl1_bg_2.MakeAnim();
					break;
				case '3':
					result = TextureManager.lvl1_bg_3.MakeAnim();
					break;
				case '4':
					result = TextureManager.lvl1_bg_4.MakeAnim();
					break;
				case '5':
					result = TextureManager.lvl1_bg_5.MakeAnim();
					break;
				case '6':
					result = TextureManager.lvl1_bg_6.MakeAnim();
					break;
				case '7':
					result = TextureManager.lvl1_bg_wheat.MakeAnim();
					break;
				case '8':
					result = TextureManager.lvl1_bg_scarecrow.MakeAnim();
					break;
				case 'L':
					result = TextureManager.lvl1_bg_left.MakeAnim();
					break;
				case 'R':
					result = TextureManager.lvl1_bg_right.MakeAnim();
					break;
				case 'Q':
					result = TextureManager.lvl2_bg_1.MakeAnim();
					break;
				case 'W':
					result = TextureManager.lvl2_bg_2.MakeAnim();
					break;
				case 'X':
					result = TextureManager.lvl2_bg_stone_grass.MakeAnim();
					break;
				case '_':
					result = TextureManager.lvl2_bg_stone_grass_1.MakeAnim();
					break;
				case 'Y':
					result = TextureManager.lvl2_bg_tree.MakeAnim();
					break;
				case 'Z':
					result = TextureManager.lvl2_bg_waterwell.MakeAnim();
					break;
				case '§':
					result = TextureManager.lvl2_bg_road_vertical.MakeAnim();
					break;
				case '╩':
					result = TextureManager.lvl2_bg_forest_8.MakeAnim();
					break;
				case '╦':
					result = TextureManager.lvl2_bg_forest_12.MakeAnim();
					break;
				case 'V':
					result = TextureManager.lvl2_bg_forest_4.MakeAnim();
					break;
				case 'F':
					result = TextureManager.lvl2_bg_forest_21.MakeAnim();
					break;
				case '╬':
					result = TextureManager.lvl2_bg_forest_25.MakeAnim();
					break;
				case '¤':
					result = TextureManager.lvl2_bg_forest_17.MakeAnim();
					break;
				// 'Ê', 'Ë' and 'È' return the shared water animations directly, without MakeAnim.
				// They are the same members level 1 uses for 'f', 'e' and 'g', in that pairing:
				// north, middle and south.
				case 'Ê':
					result = TextureManager.shared_water_n_anim;
					break;
				case 'Ë':
					result = TextureManager.shared_water_m_anim;
					break;
				case 'È':
					result = TextureManager.shared_water_s_anim;
					break;
				case 'Í':
					result = TextureManager.lvl2_bg_road_end.MakeAnim();
					break;
				case 'Î':
					result = TextureManager.lvl2_bg_grave_1.MakeAnim();
					break;
				case 'Ï':
					result = TextureManager.lvl2_bg_grave_2.MakeAnim();
					break;
				case '┘':
					result = TextureManager.lvl2_bg_grave_3.MakeAnim();
					break;
				case 'Ç':
					result = TextureManager.lvl2_bg_grave_4.MakeAnim();
					break;
				case '¢':
					result = TextureManager.lvl2_bg_dirt_1.MakeAnim();
					break;
				case '¥':
					result = TextureManager.lvl2_bg_dirt_2.MakeAnim();
					break;
				case '┐':
					result = TextureManager.lvl2_bg_dirt_3.MakeAnim();
					break;
				case '└':
					result = TextureManager.lvl2_bg_dirt_4.MakeAnim();
					break;
				case '┴':
					result = TextureManager.lvl2_bg_dirt_5.MakeAnim();
					break;
				case '┬':
					result = TextureManager.lvl2_bg_dirt_6.MakeAnim();
					break;
				case '├':
					result = TextureManager.lvl2_bg_dirt_7.MakeAnim();
					break;
				case '─':
					result = TextureManager.lvl2_bg_dirt_8.MakeAnim();
					break;
				case '┼':
					result = TextureManager.lvl2_bg_dirt_9.MakeAnim();
					break;
				// '♀' rolls once per cell. Below 0.5 gives the first head tile, 0.5 up to but not
				// including 0.75 gives the second, and 0.75 or more the third, so roughly
				// 50/25/25. The roll is made when the row is built, so a cell keeps its tile while
				// on screen.
				case '♀':
					double roll = Misc.rand.NextDouble();
					if (roll < 0.5) {
						result = TextureManager.lvl2_bg_m_head.MakeAnim();
					} else {
						result = (roll < 0.75 ? TextureManager.lvl2_bg_m_head_2.MakeAnim() : TextureManager.lvl2_bg_m_head_3.MakeAnim());
					}
					break;
				case '═':
					result = TextureManager.lvl2_bg_pipe_1.MakeAnim();
					break;
				// 'I' and '║' share the vertical pipe tile. Under LEVEL_5, '║' never arrives here
				// because that branch maps it to a road.
				case 'I':
				case '║':
					result = TextureManager.lvl2_bg_pipe_2.MakeAnim();
					break;
				case '+':
					result = TextureManager.lvl2_bg_pipe_3.MakeAnim();
					break;
				case '╗':
					result = TextureManager.lvl2_bg_pipe_4.MakeAnim();
					break;
				case '╝':
					result = TextureManager.lvl2_bg_pipe_5.MakeAnim();
					break;
				case '╔':
					result = TextureManager.lvl2_bg_pipe_6.MakeAnim();
					break;
				case '╚':
					result = TextureManager.lvl2_bg_pipe_7.MakeAnim();
					break;
				case '╠':
					result = TextureManager.lvl2_bg_pipe_8.MakeAnim();
					break;
				case '╣':
					result = TextureManager.lvl2_bg_pipe_9.MakeAnim();
					break;
				case '☼':
					result = TextureManager.lvl2_bg_pipe_10.MakeAnim();
					break;
				case 'Ø':
					result = TextureManager.lvl2_bg_pipe_11.MakeAnim();
					break;
				case '×':
					result = TextureManager.lvl2_bg_pipe_12.MakeAnim();
					break;
				case 'ƒ':
					result = TextureManager.lvl2_bg_pipe_13.MakeAnim();
					break;
				case '◙':
					result = TextureManager.lvl2_bg_pipe_14.MakeAnim();
					break;
				case '♂':
					result = TextureManager.lvl2_bg_pipe_15.MakeAnim();
					break;
				case 'ô':
					result = TextureManager.lvl2_bg_kustiki_v_kamne.MakeAnim();
					break;
				// 'ʏ' uses a separate level 3 tree member. The characters 'ʙ' through 'ʘ' below
				// map to lvl3_bg_elki[1] to [16] in the order listed, not in character-code order,
				// so the array needs at least 17 elements.
				case 'ʏ':
					result = TextureManager.lvl3_elka_2.MakeAnim();
					break;
				case 'ʙ':
					result = TextureManager.lvl3_bg_elki[1].MakeAnim();
					break;
				case 'ʚ':
					result = TextureManager.lvl3_bg_elki[2].MakeAnim();
					break;
				case 'ʛ':
					result = TextureManager.lvl3_bg_elki[3].MakeAnim();
					break;
				case 'ʜ':
					result = TextureManager.lvl3_bg_elki[4].MakeAnim();
					break;
				case 'ʝ':
					result = TextureManager.lvl3_bg_elki[5].MakeAnim();
					break;
				case 'ʞ':
					result = TextureManager.lvl3_bg_elki[6].MakeAnim();
					break;
				case 'ʟ':
					result = TextureManager.lvl3_bg_elki[7].MakeAnim();
					break;
				case 'ʠ':
					result = TextureManager.lvl3_bg_elki[8].MakeAnim();
					break;
				case 'ʡ':
					result = TextureManager.lvl3_bg_elki[9].MakeAnim();
					break;
				case 'ʢ':
					result = TextureManager.lvl3_bg_elki[10].MakeAnim();
					break;
				case 'ʣ':
					result = TextureManager.lvl3_bg_elki[11].MakeAnim();
					break;
				case 'ʤ':
					result = TextureManager.lvl3_bg_elki[12].MakeAnim();
					break;
				case 'ɯ':
					result = TextureManager.lvl3_bg_elki[13].MakeAnim();
					break;
				case 'ɸ':
					result = TextureManager.lvl3_bg_elki[14].MakeAnim();
					break;
				case 'ɹ':
					result = TextureManager.lvl3_bg_elki[15].MakeAnim();
					break;
				case 'ʘ':
					result = TextureManager.lvl3_bg_elki[16].MakeAnim();
					break;
				// '☺' gives voidAnim here; under LEVEL_5 and LEVEL_6 it is intercepted as a wall
				// piece and an earth rock instead.
				case '☺':
					result = TextureManager.voidAnim.MakeAnim();
					break;
				// Level 3 ground: 'A' is the base tile. The letters q, w, e, r, t, z, u, i, o give
				// ice_1 to ice_9 in that order, and 'a', 's', 'd', 'f' give snow_1 to snow_4.
				case 'A':
					result = TextureManager.lvl3_bg_1.MakeAnim();
					break;
				case 'q':
					result = TextureManager.lvl3_bg_ice_1.MakeAnim();
					break;
				case 'w':
					result = TextureManager.lvl3_bg_ice_2.MakeAnim();
					break;
				case 'e':
					result = TextureManager.lvl3_bg_ice_3.MakeAnim();
					break;
				case 'r':
					result = TextureManager.lvl3_bg_ice_4.MakeAnim();
					break;
				case 't':
					result = TextureManager.lvl3_bg_ice_5.MakeAnim();
					break;
				case 'z':
					result = TextureManager.lvl3_bg_ice_6.MakeAnim();
					break;
				case 'u':
					result = TextureManager.lvl3_bg_ice_7.MakeAnim();
					break;
				case 'i':
					result = TextureManager.lvl3_bg_ice_8.MakeAnim();
					break;
				case 'o':
					result = TextureManager.lvl3_bg_ice_9.MakeAnim();
					break;
				case 'Đ':
					result = TextureManager.lvl3_bg_ice_9_2.MakeAnim();
					break;
				case 'Ձ':
					result = TextureManager.lvl3_bg_ice_ug_1.MakeAnim();
					break;
				case 'Ղ':
					result = TextureManager.lvl3_bg_ice_ug_3.MakeAnim();
					break;
				case 'ʭ':
					result = TextureManager.lvl3_bg_ice_ug_4.MakeAnim();
					break;
				case 'Ӌ':
					result = TextureManager.lvl3_bg_ice_ug_7.MakeAnim();
					break;
				case 'ਨ':
					result = TextureManager.lvl3_bg_ice_ug_9.MakeAnim();
					break;
				case 'a':
					result = TextureManager.lvl3_bg_snow_1.MakeAnim();
					break;
				case 's':
					result = TextureManager.lvl3_bg_snow_2.MakeAnim();
					break;
				case 'd':
					result = TextureManager.lvl3_bg_snow_3.MakeAnim();
					break;
				case 'f':
					result = TextureManager.lvl3_bg_snow_4.MakeAnim();
					break;
				// 'à' through 'ì' give lvl4_bg_water[1] to [9], except that 'ë' gives voidAnim.
				// Element 5 is therefore reached only through the level 4 fill field, never from a
				// map character.
				case 'à':
					result = TextureManager.lvl4_bg_water[1].MakeAnim();
					break;
				case 'å':
					result = TextureManager.lvl4_bg_water[2].MakeAnim();
					break;
				case 'ç':
					result = TextureManager.lvl4_bg_water[3].MakeAnim();
					break;
				case 'ê':
					result = TextureManager.lvl4_bg_water[4].MakeAnim();
					break;
				case 'ë':
					result = TextureManager.voidAnim.MakeAnim();
					break;
				case 'è':
					result = TextureManager.lvl4_bg_water[6].MakeAnim();
					break;
				case 'ï':
					result = TextureManager.lvl4_bg_water[7].MakeAnim();
					break;
				case 'î':
					result = TextureManager.lvl4_bg_water[8].MakeAnim();
					break;
				case 'ì':
					result = TextureManager.lvl4_bg_water[9].MakeAnim();
					break;
				// 'ò' through '•' return elements 1 to 9 of lvl4_bg_earth_anims as stored, without
				// MakeAnim, unlike most cases in this switch.
				case 'ò':
					result = TextureManager.lvl4_bg_earth_anims[1];
					break;
				case 'û':
					result = TextureManager.lvl4_bg_earth_anims[2];
					break;
				case 'ù':
					result = TextureManager.lvl4_bg_earth_anims[3];
					break;
				case 'ÿ':
					result = TextureManager.lvl4_bg_earth_anims[4];
					break;
				case 'Ö':
					result = TextureManager.lvl4_bg_earth_anims[5];
					break;
				case 'Ü':
					result = TextureManager.lvl4_bg_earth_anims[6];
					break;
				case '-':
					result = TextureManager.lvl4_bg_earth_anims[7];
					break;
				case '÷':
					result = TextureManager.lvl4_bg_earth_anims[8];
					break;
				case '•':
					result = TextureManager.lvl4_bg_earth_anims[9];
					break;
				case '►':
					result = TextureManager.lvl4_bg_vodorosli.MakeAnim();
					break;
				case '↕':
					result = TextureManager.lvl4_bg_palm.MakeAnim();
					break;
				case '¯':
					result = TextureManager.lvl4_bg_oblomki_1.MakeAnim();
					break;
				case '´':
					result = TextureManager.lvl4_bg_oblomki_2.MakeAnim();
					break;
				// '▲' is handled only here, so under LEVEL_5 it also reaches this case and becomes
				// lvl5_bg_1.
				case '▲':
					result = TextureManager.lvl5_bg_1.MakeAnim();
					break;
				// '♥' reads element 5 of lvl6_earth_rocks in scenes without their own mapping;
				// under LEVEL_5 the same character is a wall piece instead.
				case '♥':
					result = TextureManager.lvl6_earth_rocks[5].MakeAnim();
					break;
				// The two CJK characters map to lvl4_bg_makaka and lvl4_bg_pop. The first also
				// shows up in bg5, where under LEVEL_5 it is claimed by the random-argument branch
				// instead.
				case '猿':
					result = TextureManager.lvl4_bg_makaka.MakeAnim();
					break;
				case '鳥':
					result = TextureManager.lvl4_bg_pop.MakeAnim();
					break;
				// Any other character is logged and drawn as noBg, including the '\0' that GetRow
				// adds to short rows. The message is written once for each such cell, every time a
				// row is built.
				default:
					Misc.WriteLine("Dunno waht is BG for character: " + c);
					result = TextureManager.noBg.MakeAnim();
					break;
				}
			} catch (NullReferenceException ex) {
				// Logged when a mapped member was null for the current level. The cell is still
				// filled so Draw has an Animation to read.
				Misc.WriteLine(string.Concat(new object[]
				{
					"BG for character \"",
					c,
					"\" is correct, but not for this level! ",
					ex
				}));
				result = TextureManager.noBg.MakeAnim();
			}
			return result;
		}

		/// <summary>
		/// Level 1 resolves characters through TextureManager.backgroundTextures, keyed by char. A
		/// missing key returns noBg silently, except for '☺' and '☻', which first log a message and
		/// then one line for each key in the dictionary.
		/// </summary>
		private Animation GetTextureForCharLvl1(char c) {
			if (TextureManager.backgroundTextures.ContainsKey(c)) {
				return TextureManager.backgroundTextures[c].MakeAnim();
			}
			if (c == '☺' || c == '☻') {
				Misc.WriteLine("Dunno what is BG for character: " + c);
				foreach (char key in TextureManager.backgroundTextures.Keys) {
					Misc.WriteLine(key + "/" + TextureManager.backgroundTextures.ContainsKey(c));
				}
			}
			return TextureManager.noBg.MakeAnim();
		}

		/// <summary>
		/// Advances scrolling once per frame and updates every tile. Scroll grows by
		/// Misc.GetOffsetPro100Ms of the scene's current speed. When it reaches TILE_H it is
		/// wrapped and the window shifts one row: posY is incremented, the row for the new posY
		/// goes in at the top, and the bottom row is dropped. Example: scroll 60 plus an offset of
		/// 10 reaches 70, wraps to 6, and one new row appears at the top.
		/// </summary>
		public void Update(GameTime gameTime) {
			// The speed is read from the scene on every call, so a change to it takes effect on
			// the next frame; the debug stop below works through that same speed.
			Background.scroll += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
			if (Background.scroll >= TILE_H) {
				// The modulo keeps the part past the boundary, so movement stays continuous. A row
				// at i = 0 with scroll 70 is drawn at Y -122; after the shift it is at i = 1 with
				// scroll 6, which is again -122.
				Background.scroll %= TILE_H;
				this.posY++;
				// Inserting at the top and removing the last entry keeps the count at
				// tilesInScreenY. Without the removal the list would keep growing, while Draw
				// would still read only the first 15 rows.
				this.bgAnims.Insert(0, this.GetRow());
				this.bgAnims.RemoveAt(this.bgAnims.Count - 1);
				// Debug stop: when Settings.dbgStopAt is above 1 and posY reaches it, the scene's
				// scroll speed is fixed at 0, which freezes the background at that row. The check
				// runs only on frames where a row was added.
				if (Settings.dbgStopAt > 1 && this.posY >= Settings.dbgStopAt) {
					StarGame.GetScene().bgScrollSpeed.growState = Range.GrowState.FIX;
					StarGame.GetScene().bgScrollSpeed.SetMin(0f);
					StarGame.GetScene().bgScrollSpeed.SetValue(0f);
				}
			}
			// Every cell is advanced, including any beyond column 16 that come from rows longer
			// than the grid.
			for (int i = 0; i < this.bgAnims.Count; i++) {
				for (int j = 0; j < this.bgAnims[i].Count; j++) {
					this.bgAnims[i][j].Update(gameTime);
				}
			}
			// The static fills are advanced every frame whatever the scene, so they stay in step
			// no matter when Draw starts using them.
			Background.kostylBgFillAnim.Update(gameTime);
			Background.kostylBgLavaFillAnim.Update(gameTime);
			// SeaWaves is updated on every scene, although Draw paints it only in level 4.
			SeaWaves.GetInstance().Update(gameTime);
		}

		/// <summary>
		/// Draws the optional fill for the scene, then the 16 by 15 tile grid. Cell (i, j) goes to
		/// X = 128 + 64j and Y = 64i - 192 + (int)scroll, so rows 0 to 2 start above Y 0. With
		/// scroll 10, row 0 is at Y -182 and row 14 at Y 714. Each tile uses its animation's
		/// current source rectangle and the bgGrayColor tint.
		/// </summary>
		public void Draw(Camera sb) {
			try {
				// Level 5 alarm: when the tint equals DARK_MODE_ALARM, it is replaced by
				// half-intensity red before anything is drawn. The comparison therefore matches
				// only on the first frame after the tint is set to red, and the ice-water fill is
				// drawn under the tiles only in that frame.
				if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_5 && Background.bgGrayColor == Background.DARK_MODE_ALARM) {
					Background.bgGrayColor = new Color(0.5f, 0f, 0f, 1f);
					this.KostylDrawWaterBg(sb, Background.kostylBgFillAnim);
				}
				// Per-scene fill, drawn before the tiles so the tiles cover it: ice water for
				// level 3, lava for level 6, and for level 4 the sea fill followed by SeaWaves.
				// The fill uses the same cell positions and tint as the tiles.
				if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_3) {
					this.KostylDrawWaterBg(sb, Background.kostylBgFillAnim);
				} else if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_6) {
					this.KostylDrawWaterBg(sb, Background.kostylBgLavaFillAnim);
				} else if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_4) {
					this.KostylDrawWaterBg(sb, Background.kostylBgSeaFillAnim);
					SeaWaves.GetInstance().Draw(sb);
				}
				for (int i = 0; i < Background.tilesInScreenY; i++) {
					for (int j = 0; j < Background.tilesInScreenX; j++) {
						// bgPos is rebuilt from gameAreaTopLeft for each cell, so the additions
						// below never accumulate across cells.
						this.bgPos = new Vector2(Background.gameAreaTopLeft.X, Background.gameAreaTopLeft.Y);
						this.bgPos.X += j * Background.TILE_W;
						this.bgPos.Y += i * Background.TILE_H;
						// Lifting the grid by three tile heights is what puts rows 0 to 2 above Y
						// 0; the scroll offset below then moves the whole grid down by up to 63
						// pixels.
						this.bgPos.Y -= Background.TILE_H * 3;
						// The cast drops the fractional part of scroll, so tiles move in whole
						// pixels: scroll values 10.2 and 10.9 both draw at the same Y.
						this.bgPos.Y += (int)Background.scroll;
						Rectangle destRect = new Rectangle((int)this.bgPos.X, (int)this.bgPos.Y, 64, 64);
						// Relies on bgAnims holding 15 rows of at least 16 cells, which Load
						// builds and Update keeps.
						Rectangle sourceRect = this.bgAnims[i][j].GetSourceRectangle();
						sb.Draw(this.bgAnims[i][j].Image, destRect, sourceRect, Background.bgGrayColor);
						// Debug grid: an orange overlay drawn at Settings.dbgAlpha, the label posY
						// - i in sea green, and the column index j in cyan 20 pixels below it.
						if (Settings.showBackGrid) {
							sb.Draw(TextureManager.noBgOrange.images[0], new Rectangle((int)this.bgPos.X, (int)this.bgPos.Y, 64, 64), Settings.dbgAlpha);
							sb.DrawString(StarGame.dbgFont, "" + (this.posY - i), this.bgPos, Color.SeaGreen);
							sb.DrawString(StarGame.dbgFont, "" + j, this.bgPos + new Vector2(0f, 20f), Color.Cyan);
						}
					}
				}
			} catch (ObjectDisposedException ex) {
				// An ObjectDisposedException anywhere in the fill or grid drawing ends this call.
				// It is logged with its stack trace, and the cells not yet drawn are skipped for
				// this frame.
				Misc.Log(string.Concat(new object[]
				{
					"Object disposed ",
					ex,
					" ",
					ex.StackTrace
				}));
			}
		}

		/// <summary>
		/// Covers the same 16 by 15 cells as Draw with one animation, using that animation's
		/// current source rectangle for every cell. It applies the same three-row lift, scroll
		/// offset and tint, so the fill moves in step with the tiles.
		/// </summary>
		public void KostylDrawWaterBg(Camera sb, Animation anim) {
			for (int i = 0; i < Background.tilesInScreenY; i++) {
				for (int j = 0; j < Background.tilesInScreenX; j++) {
					this.bgPos = new Vector2(Background.gameAreaTopLeft.X, Background.gameAreaTopLeft.Y);
					this.bgPos.X += j * Background.TILE_W;
					this.bgPos.Y += i * Background.TILE_H;
					this.bgPos.Y -= Background.TILE_H * 3;
					this.bgPos.Y += (int)Background.scroll;
					sb.Draw(anim.Image, new Rectangle((int)this.bgPos.X, (int)this.bgPos.Y, 64, 64), anim.GetSourceRectangle(), Background.bgGrayColor);
				}
			}
		}

		/// <summary>
		/// Chooses a map by name. "2" to "5" return the arrays in this class and "6" returns
		/// Background6.bg6. Any other value, including "1" and null, falls through to bg1. Each
		/// branch returns the static array itself rather than a copy.
		/// </summary>
		private static string[] getBg(string filename) {
			switch (filename) {
			case "2":
				return Background.bg2;
			case "3":
				return Background.bg3;
			case "4":
				return Background.bg4;
			case "5":
				return Background.bg5;
			case "6":
				return Background6.bg6;
			}
			return Background.bg1;
		}
	}
}
