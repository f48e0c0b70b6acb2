/*
 * Declares a partial class made only of fields: a shared ContentManager, a dictionary from texture
 * to string, and a long catalogue of sprite fonts, textures, AnimationFlyweight and Animation
 * objects and ProjectMercury effect/renderer pairs. The fields are grouped roughly as menus and
 * HUD, common enemies, projectiles and bonuses, then level art under the prefixes lvl1_ to lvl6_.
 * Most fields are static, so one copy is shared process-wide and read as TextureManager.name. A
 * smaller set are instance fields and need a TextureManager object. No field has an initializer or
 * a readonly modifier, so each is null until assigned, and any public one can be replaced by any
 * caller.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
	public partial class TextureManager
	{
		/// <summary>
		/// Static and public, so one ContentManager is shared by every TextureManager instance, and
		/// any caller may swap it. In XNA a ContentManager hands back its cached object when the
		/// same asset name is loaded again, and its Unload disposes everything it loaded. Any field
		/// below that was filled through it then still points at a disposed asset, and drawing with
		/// that asset fails. Replacing or unloading this manager therefore means reassigning every
		/// field that came from it.
		/// </summary>
		public static ContentManager currentContentManager;

		/// <summary>
		/// Maps a texture object to a string. The key is the Texture2D reference itself, so a
		/// lookup needs the very object that was stored; a texture loaded separately with the same
		/// pixels is a different key. Dictionary.Add throws ArgumentException when the texture is
		/// already a key, while the indexer setter overwrites the string. With no initializer the
		/// field is null until assigned, and any Add or lookup before then throws
		/// NullReferenceException. Going from a string back to its texture means scanning the
		/// values, because only texture-to-string lookups are direct.
		/// </summary>
		public static Dictionary<Texture2D, string> loadedTextures;

		/// <summary>
		/// ProjectMercury effects are declared in pairs: each ParticleEffect named with an _emmiter
		/// suffix sits just above a Renderer with the same stem and a _renderer suffix. The eight
		/// pairs here are steam_jet, steam_cannon, steam_engine, zug_steam, and pipe_smoke with the
		/// suffixes n, w, e and n_little. In these declarations the shared stem is the only link
		/// between an effect and its renderer, so keep both names in step when adding or renaming a
		/// pair.
		/// </summary>
		public static ProjectMercury.ParticleEffect steam_jet_emmiter;
		public static ProjectMercury.Renderers.Renderer steam_jet_renderer;
		public static ProjectMercury.ParticleEffect steam_cannon_emmiter;
		public static ProjectMercury.Renderers.Renderer steam_cannon_renderer;
		public static ProjectMercury.ParticleEffect steam_engine_emmiter;
		public static ProjectMercury.Renderers.Renderer steam_engine_renderer;
		public static ProjectMercury.ParticleEffect zug_steam_emmiter;
		public static ProjectMercury.Renderers.Renderer zug_steam_renderer;
		public static ProjectMercury.ParticleEffect pipe_smoke_n_emmiter;
		public static ProjectMercury.Renderers.Renderer pipe_smoke_n_renderer;
		public static ProjectMercury.ParticleEffect pipe_smoke_w_emmiter;
		public static ProjectMercury.Renderers.Renderer pipe_smoke_w_renderer;
		public static ProjectMercury.ParticleEffect pipe_smoke_e_emmiter;
		public static ProjectMercury.Renderers.Renderer pipe_smoke_e_renderer;
		public static ProjectMercury.ParticleEffect pipe_smoke_n_little_emmiter;
		public static ProjectMercury.Renderers.Renderer pipe_smoke_n_little_renderer;

		/// <summary>
		/// Like the other static AnimationFlyweight fields, this holds one object shared by every
		/// reader. A change made through one reference is visible through all of them.
		/// </summary>
		public static AnimationFlyweight screens_promo;

		/// <summary>
		/// console is an instance field, unlike most of its neighbours. Code that holds only the
		/// type name can read the static fields but not this one. Moving a field between static and
		/// instance changes every access between the TextureManager.x form and the obj.x form.
		/// </summary>
		public Texture2D console;

		/// <summary>
		/// Nine static SpriteFont fields. epicFont and epicSnowFont each sit beside a twin with the
		/// Shaddow suffix. If text is measured with one font of a pair and drawn with the other,
		/// differing metrics misalign the two, so swap both assets of a pair together.
		/// </summary>
		public static SpriteFont epicFont;
		public static SpriteFont epicFontShaddow;
		public static SpriteFont epicSnowFont;
		public static SpriteFont epicSnowFontShaddow;
		public static SpriteFont hudFont;
		public static SpriteFont hudFontBw;
		public static SpriteFont scoreFont;
		public static SpriteFont scoreFont2;
		public static SpriteFont scoreFontBig;


		/// <summary>
		/// Storage is mixed within this group: dialogBackground and avatarBg are per-instance,
		/// while avatarRamka and avatarRage just below are static. Code that touches all four needs
		/// both the type name and an instance.
		/// </summary>
		public Texture2D dialogBackground;
		public Texture2D avatarBg;
		public static Texture2D avatarRamka;
		public static Texture2D avatarRage;

		/// <summary>
		/// Seven static flyweights, named exactly as declared. Several differ only by a numeric
		/// suffix or a _bg or _eff suffix (babina_1 and babina_2; plenka, plenka_bg and
		/// plenka_eff), so search by the full name.
		/// </summary>
		public static AnimationFlyweight avatarSheet;
		public static AnimationFlyweight klava;
		public static AnimationFlyweight babina_1;
		public static AnimationFlyweight babina_2;
		public static AnimationFlyweight plenka;
		public static AnimationFlyweight plenka_bg;
		public static AnimationFlyweight plenka_eff;
		/// <summary>
		/// intro_comic and intro_comic_ramka are plain Texture2D rather than AnimationFlyweight.
		/// Switching either to a flyweight changes the type that every user of the field sees.
		/// </summary>
		public static Texture2D intro_comic;
		public static Texture2D intro_comic_ramka;

		/// <summary>
		/// The eight end_comic textures are separate fields, not an array. Nothing here indexes
		/// them, so code that steps through the pages has to name each field. Page 5, for example,
		/// is reachable only as end_comic_5, and a ninth page needs a new field plus an edit
		/// wherever the pages are listed.
		/// </summary>
		public static Texture2D end_comic_1;
		public static Texture2D end_comic_2;
		public static Texture2D end_comic_3;
		public static Texture2D end_comic_4;
		public static Texture2D end_comic_5;
		public static Texture2D end_comic_6;
		public static Texture2D end_comic_7;
		public static Texture2D end_comic_8;

		/// <summary>
		/// Six alarm_level fields numbered 1 to 6. Turning a level number into one of them takes an
		/// explicit switch or table. A value of 0 or 7 has no matching field, so such mapping code
		/// has to clamp or reject numbers outside 1 to 6.
		/// </summary>
		public static AnimationFlyweight alarm_level_1;
		public static AnimationFlyweight alarm_level_2;
		public static AnimationFlyweight alarm_level_3;
		public static AnimationFlyweight alarm_level_4;
		public static AnimationFlyweight alarm_level_5;
		public static AnimationFlyweight alarm_level_6;
		/// <summary>
		/// Four static face-button flyweights (buttonA, buttonB, buttonX, buttonY), then sideDummy
		/// and three difficulty animations for easy, normal and hard. Each is a separate object, so
		/// one button's art can be replaced without touching the others.
		/// </summary>
		public static AnimationFlyweight buttonA;
		public static AnimationFlyweight buttonB;
		public static AnimationFlyweight buttonX;
		public static AnimationFlyweight buttonY;
		public static AnimationFlyweight sideDummy;
		public static AnimationFlyweight difficultyEasyAnim;
		public static AnimationFlyweight difficultyNormalAnim;
		public static AnimationFlyweight difficultyHardAnim;

		/// <summary>
		/// World map pieces, all static: a background, the sky, four location flyweights (Castle,
		/// Factory, Forest, Volcan), a plane and an arrow. worldMapeBg, worldMapePlane and
		/// worldMapeArrow are spelled with Mape while the rest use Map, so a text search has to
		/// cover both spellings.
		/// </summary>
		public static AnimationFlyweight worldMapeBg;
		public static AnimationFlyweight worldMapSky;
		public static AnimationFlyweight worldMapCastle;
		public static AnimationFlyweight worldMapFactory;
		public static AnimationFlyweight worldMapForest;
		public static AnimationFlyweight worldMapVolcan;
		public static AnimationFlyweight worldMapePlane;
		public static AnimationFlyweight worldMapeArrow;

		/// <summary>
		/// A single static screen_wipe object. Anything that shows a wipe reads this same instance.
		/// </summary>
		public static AnimationFlyweight screen_wipe;

		/// <summary>
		/// Five static warning flyweights: arrow, skull, gate, narrow and two_ways. Choosing one by
		/// kind means mapping each case to its field explicitly.
		/// </summary>
		public static AnimationFlyweight warn_arrow;
		public static AnimationFlyweight warn_skull;
		public static AnimationFlyweight warn_gate;
		public static AnimationFlyweight warn_narrow;
		public static AnimationFlyweight warn_two_ways;

		public static AnimationFlyweight button_rt;

		public static AnimationFlyweight blueLight;

		/// <summary>
		/// Two static plain textures, title_safe_area and editorCursor. Their lifetime follows
		/// whatever content manager loaded them, not any TextureManager instance.
		/// </summary>
		public static Texture2D title_safe_area;
		public static Texture2D editorCursor;


		/// <summary>
		/// Nine avatar_p1_hp_ fields: 7 down to 0, plus a _god variant. There is no array, so a
		/// health value reaches its field only through explicit code. With hp 4, that code has to
		/// yield avatar_p1_hp_4. Values above 7 or below 0 have no field and have to be clamped
		/// first. Only a p1 set is declared.
		/// </summary>
		public static AnimationFlyweight avatar_p1_hp_7;
		public static AnimationFlyweight avatar_p1_hp_6;
		public static AnimationFlyweight avatar_p1_hp_5;
		public static AnimationFlyweight avatar_p1_hp_4;
		public static AnimationFlyweight avatar_p1_hp_3;
		public static AnimationFlyweight avatar_p1_hp_2;
		public static AnimationFlyweight avatar_p1_hp_1;
		public static AnimationFlyweight avatar_p1_hp_0;
		public static AnimationFlyweight avatar_p1_hp_god;

		/// <summary>
		/// ktulhuProj is an instance field in a run of static ones. Like console, it is reachable
		/// only through a TextureManager object.
		/// </summary>
		public AnimationFlyweight ktulhuProj;

		public static AnimationFlyweight avatar_blood_rage;

		/// <summary>
		/// Static main menu pieces: cursor, gear, gear hull, chain and gear shadow. The shadow is
		/// its own object, so replacing the gear art leaves it unchanged.
		/// </summary>
		public static AnimationFlyweight mainMenuCursorAnim;
		public static AnimationFlyweight mainMenuGearAnim;
		public static AnimationFlyweight mainMenuGearHullAnim;
		public static AnimationFlyweight mainMenuChainAnim;
		public static AnimationFlyweight mainMenuGearShadow;

		public static AnimationFlyweight deathGearAnim;

		/// <summary>
		/// Most bar textures are instance fields: bloodBarBg, bloodBarBgFull, bloodBar, powerBarBg,
		/// powerBar, pwrBar and point4px. whitePixel is the static exception. powerBar and pwrBar
		/// are two distinct fields, and assigning one leaves the other as it was.
		/// </summary>
		public Texture2D bloodBarBg;
		public Texture2D bloodBarBgFull;
		public Texture2D bloodBar;
		public Texture2D powerBarBg;
		public Texture2D powerBar;
		public Texture2D pwrBar;
		public static Texture2D whitePixel;
		public Texture2D point4px;
		/// <summary>
		/// Five static menu backgrounds: menuBg, plus a GG set with _buy and _shdw variants. Each
		/// shadow is kept as its own texture beside the image of the same stem.
		/// </summary>
		public static Texture2D menuBg;
		public static Texture2D menuBgGG;
		public static Texture2D menuBgGG_buy;
		public static Texture2D menuBgGG_shdw;
		public static Texture2D menuBgGG_buy_shdw;

		/// <summary>
		/// Ship animations are split by storage. shipStayAnim and shipVint are static, while the
		/// eight directional flights (North, NorthOst, Ost, SouthOst, South, SouthWest, West,
		/// NorthWest) are instance fields. Code that picks a flight direction has to hold a
		/// TextureManager, whereas the standing pose is readable from anywhere.
		/// </summary>
		public static AnimationFlyweight shipStayAnim;
		public AnimationFlyweight shipFlyNorthAnim;
		public AnimationFlyweight shipFlyNorthOstAnim;
		public AnimationFlyweight shipFlyOstAnim;
		public AnimationFlyweight shipFlySouthOstAnim;
		public AnimationFlyweight shipFlySouthAnim;
		public AnimationFlyweight shipFlySouthWestAnim;
		public AnimationFlyweight shipFlyWestAnim;
		public AnimationFlyweight shipFlyNorthWestAnim;
		public static AnimationFlyweight shipVint;

		/// <summary>
		/// Three static screen backgrounds, for credits, help and purchase.
		/// </summary>
		public static AnimationFlyweight creditsBg;
		public static AnimationFlyweight helpBg;
		public static AnimationFlyweight purchaseBg;

		// Enemies

		public static AnimationFlyweight snakeHeadAnim;
		/// <summary>
		/// The snake enemy is split into a head flyweight (declared just above) and a link
		/// flyweight. Both are shared statics, so every link that reads this field gets the same
		/// object.
		/// </summary>
		public static AnimationFlyweight snakeLinkAnim;

		/// <summary>
		/// The composite enemy has head, tile and tile-death animations. The death animation is a
		/// separate object from the live tile.
		/// </summary>
		public static AnimationFlyweight compositeHeadAnim;
		public static AnimationFlyweight compositeTileAnim;
		public static AnimationFlyweight compositeTileDeathAnim;

		/// <summary>
		/// Wall cannon uses four shared objects: body, death, tube and projectile.
		/// </summary>
		public static AnimationFlyweight wallCannonAnim;
		public static AnimationFlyweight wallCannonDeathAnim;
		public static AnimationFlyweight wallCannonTubeAnim;
		public static AnimationFlyweight wallCannonProjectileAnim;

		/// <summary>
		/// The cannon has base, weapon, open and death animations. The open animation is kept apart
		/// from the base one.
		/// </summary>
		public static AnimationFlyweight cannonAnim;
		public static AnimationFlyweight cannonWeaponAnim;
		public static AnimationFlyweight cannonOpenAnim;
		public static AnimationFlyweight cannonDeathAnim;

		/// <summary>
		/// Ambush enemy: live, death and hide animations. Hydra follows with live and death
		/// animations, and triforce with a single animation.
		/// </summary>
		public static AnimationFlyweight ambushEnemyAnim;
		public static AnimationFlyweight ambushEnemyDeathAnim;
		public static AnimationFlyweight ambushEnemyHideAnim;

		public static AnimationFlyweight hydraEnemyAnim;
		public static AnimationFlyweight hydraEnemyDeathAnim;

		public static AnimationFlyweight triforceEnemyAnim;

		// Projectiles

		public static AnimationFlyweight simpleProjectileAnim;
		/// <summary>
		/// simpleProjectileAnim, just above, pairs with this death animation. missleProjectileAnim
		/// has no death counterpart among these fields.
		/// </summary>
		public static AnimationFlyweight simpleProjectileDeathAnim;
		public static AnimationFlyweight missleProjectileAnim;

		// Bonuses

		public AnimationFlyweight powerBoniAnim;
		/// <summary>
		/// All six bonus animations, from powerBoniAnim through scoreBoniAnim, are instance fields.
		/// Spawning a bonus therefore needs a TextureManager object, unlike the enemies and
		/// projectiles declared above.
		/// </summary>
		public AnimationFlyweight littlePowerBoniAnim;
		public AnimationFlyweight missleBoniAnim;
		public AnimationFlyweight hpBoniAnim;
		public AnimationFlyweight lifeBoniAnim;
		public AnimationFlyweight scoreBoniAnim;

		// HUD

		public static AnimationFlyweight lifeHudAnim;
		/// <summary>
		/// Static HUD flyweights: life, power level and missles counters, then the level progress
		/// bar with its start flag and ship marker as separate objects.
		/// </summary>
		public static AnimationFlyweight powerLevelHudAnim;
		public static AnimationFlyweight misslesHudAnim;
		public static AnimationFlyweight levelProgressBarHudAnim;
		public static AnimationFlyweight levelProgressStartFlagAnim;
		public static AnimationFlyweight levelProgressShipAnim;

		// Boss Animation
		public static AnimationFlyweight boss_1_anim;
		/// <summary>
		/// Seven boss animations, boss_1_anim to boss_7_anim, are separate static fields. Selecting
		/// one by boss number needs explicit code, and numbers outside 1 to 7 have no field.
		/// </summary>
		public static AnimationFlyweight boss_2_anim;
		public static AnimationFlyweight boss_3_anim;
		public static AnimationFlyweight boss_4_anim;
		public static AnimationFlyweight boss_5_anim;
		public static AnimationFlyweight boss_6_anim;
		public static AnimationFlyweight boss_7_anim;

		// Explosion Animation
		public Texture2D smokeParticle;
		/// <summary>
		/// smokeParticle and jetSmokeParticle are instance Texture2D fields. The six explosion
		/// flyweights that follow are static.
		/// </summary>
		public Texture2D jetSmokeParticle;
		public static AnimationFlyweight explosionAnimReal;
		public static AnimationFlyweight explosionChunkAnim;
		public static AnimationFlyweight explosionSteamAnim;
		public static AnimationFlyweight littleExplosionAnimReal;
		public static AnimationFlyweight explosionSohei1Anim;
		public static AnimationFlyweight explosionSohei2Anim;

		/// <summary>
		/// Static backdrop flyweights: noBgOrange, cloudLevel0bAnim, noBg and water. This water
		/// field is distinct from the lvl1 water flyweights and from the shared_water Animation
		/// objects further down.
		/// </summary>
		public static AnimationFlyweight noBgOrange;
		public static AnimationFlyweight cloudLevel0bAnim;

		public static AnimationFlyweight noBg;
		public static AnimationFlyweight water;

		/// <summary>
		/// The HP clock is two static objects: a background and an Arr piece.
		/// </summary>
		public static AnimationFlyweight hpClockBg;
		public static AnimationFlyweight hpClockArr;

		/// <summary>
		/// shipOption and floatingPlatform are instance fields, yet floatingPlatformBlade is
		/// static. A platform and its blade are therefore reached in different ways.
		/// </summary>
		public AnimationFlyweight shipOption;

		public AnimationFlyweight floatingPlatform;
		public static AnimationFlyweight floatingPlatformBlade;

		/// <summary>
		/// void has a live animation and a death animation. blackBox64x64 and randomCircleFireEnemy
		/// follow as single static flyweights.
		/// </summary>
		public static AnimationFlyweight voidAnim;
		public static AnimationFlyweight voidDeathAnim;

		public static AnimationFlyweight blackBox64x64;

		public static AnimationFlyweight randomCircleFireEnemy;

		/// <summary>
		/// Ten asterix flyweights, with sizes in their names: 256, 192, 128, 96, 64, 48, 32, 24, 16
		/// and 8, largest first. Picking one from a number needs an explicit mapping. A request for
		/// 100, for example, matches no field and has to be rounded to 96 or 128 by the caller.
		/// </summary>
		public static AnimationFlyweight asterix256;
		public static AnimationFlyweight asterix192;
		public static AnimationFlyweight asterix128;
		public static AnimationFlyweight asterix96;
		public static AnimationFlyweight asterix64;
		public static AnimationFlyweight asterix48;
		public static AnimationFlyweight asterix32;
		public static AnimationFlyweight asterix24;
		public static AnimationFlyweight asterix16;
		public static AnimationFlyweight asterix8;

		public static AnimationFlyweight screw64;


		/// <summary>
		/// The numeric suffix is part of each bullet's name, so bullet_green_16 and bullet_green_12
		/// are two different objects.
		/// </summary>
		public static AnimationFlyweight bullet_duga;
		public static AnimationFlyweight bullet_green_16;
		public static AnimationFlyweight bullet_orange_12;
		public static AnimationFlyweight bullet_green_12;

		/// <summary>
		/// Level art is grouped by the prefixes lvl1_ to lvl6_. Most levels declare one or more
		/// _sheet flyweights next to individual pieces such as lvl1_bg_1 to lvl1_bg_6. Every level
		/// field is static, so each level's art is one set of objects shared by all readers.
		/// </summary>
		public static AnimationFlyweight lvl1_bg_sheet;
		public static AnimationFlyweight lvl1_bg_1;
		public static AnimationFlyweight lvl1_bg_2;
		public static AnimationFlyweight lvl1_bg_3;
		public static AnimationFlyweight lvl1_bg_4;
		public static AnimationFlyweight lvl1_bg_5;
		public static AnimationFlyweight lvl1_bg_6;
		public static AnimationFlyweight lvl1_bg_left;
		public static AnimationFlyweight lvl1_bg_right;
		public static AnimationFlyweight lvl1_bg_wheat;
		public static AnimationFlyweight lvl1_bg_scarecrow;
		/// <summary>
		/// Water appears as three flyweights (lvl1_bg_water and its _s and _n forms) and as three
		/// Animation objects just below. Those Animation objects use a different type from
		/// everything around them.
		/// </summary>
		public static AnimationFlyweight lvl1_bg_water;
		public static AnimationFlyweight lvl1_bg_water_s;
		public static AnimationFlyweight lvl1_bg_water_n;
		/// <summary>
		/// These three are static Animation objects rather than flyweights. Each is one instance
		/// shared by every reader, so any state an Animation carries is common to every water tile
		/// that reads it.
		/// </summary>
		public static Animation shared_water_m_anim;
		public static Animation shared_water_n_anim;
		public static Animation shared_water_s_anim;
		/// <summary>
		/// lvl1 environment pieces: houses, brunnen, two bruecke variants, vokzal, peron, stanok
		/// parts (base, gear, pipe), rails_curve and six animals. Each is a separate static field.
		/// </summary>
		public static AnimationFlyweight lvl1_env_house_1;
		public static AnimationFlyweight lvl1_env_house_2;
		public static AnimationFlyweight lvl1_env_house_3;
		public static AnimationFlyweight lvl1_env_house_pa;
		public static AnimationFlyweight lvl1_env_house_nya;
		public static AnimationFlyweight lvl1_env_brunnen;
		public static AnimationFlyweight lvl1_env_bruecke;
		public static AnimationFlyweight lvl1_env_bruecke2;
		public static AnimationFlyweight lvl1_env_vokzal;
		public static AnimationFlyweight lvl1_env_peron;
		public static AnimationFlyweight lvl1_env_house_rich;
		public static AnimationFlyweight lvl1_env_stanok_base;
		public static AnimationFlyweight lvl1_env_stanok_gear;
		public static AnimationFlyweight lvl1_env_stanok_pipe;
		public static AnimationFlyweight lvl1_env_rails_curve;
		public static AnimationFlyweight lvl1_env_ovca;
		public static AnimationFlyweight lvl1_env_volk;
		public static AnimationFlyweight lvl1_env_lisa;
		public static AnimationFlyweight lvl1_env_medved;
		public static AnimationFlyweight lvl1_env_los;
		public static AnimationFlyweight lvl1_env_svinka;
		/// <summary>
		/// The four sputnik fields carry no lvl prefix even though they sit among the lvl1
		/// declarations, so search for them by the sputnik stem.
		/// </summary>
		public static AnimationFlyweight sputnikBaseAnim;
		public static AnimationFlyweight sputnikScrewAnim;
		public static AnimationFlyweight sputnikMandibulaAnim;
		public static AnimationFlyweight sputnikDeathAnim;

		/// <summary>
		/// lvl1 enemies, each split into parts: big_d, clock_cannon, little_delta, zug and zep.
		/// Parts include corpse, base, cannon, death and projectile flyweights.
		/// </summary>
		public static AnimationFlyweight lvl1_en_big_d_corpse;
		public static AnimationFlyweight lvl1_en_big_d_muzzle;
		public static AnimationFlyweight lvl1_en_big_d_death;
		public static AnimationFlyweight lvl1_en_big_d_screw;
		public static AnimationFlyweight lvl1_en_clock_cannon_base;
		public static AnimationFlyweight lvl1_en_clock_cannon;
		public static AnimationFlyweight lvl1_en_clock_cannon_death;
		public static AnimationFlyweight lvl1_en_clock_cannon_proj;
		public static AnimationFlyweight lvl1_en_little_delta;
		public static AnimationFlyweight lvl1_en_little_delta_death;
		/// <summary>
		/// Five zug parts: head, wagen, cannon, cannon_base and beam. The zug_steam effect/renderer
		/// pair near the top of the class shares the stem but is declared far from these.
		/// </summary>
		public static AnimationFlyweight lvl1_en_zug_head;
		public static AnimationFlyweight lvl1_en_zug_wagen;
		public static AnimationFlyweight lvl1_en_zug_cannon;
		public static AnimationFlyweight lvl1_en_zug_cannon_base;
		public static AnimationFlyweight lvl1_en_zug_beam;
		/// <summary>
		/// The zep group is the largest in lvl1, with nineteen fields. It includes sponson and
		/// sponson_ruined, two vint fields (vint and vint_r), and a morgenstern subset made of the
		/// field itself plus cell, mount, death and line.
		/// </summary>
		public static AnimationFlyweight lvl1_en_zep_zeppelin;
		public static AnimationFlyweight lvl1_en_zep_base;
		public static AnimationFlyweight lvl1_en_zep_korma;
		public static AnimationFlyweight lvl1_en_zep_cell;
		public static AnimationFlyweight lvl1_en_zep_axe;
		public static AnimationFlyweight lvl1_en_zep_cannon;
		public static AnimationFlyweight lvl1_en_zep_sponson_cell;
		public static AnimationFlyweight lvl1_en_zep_shesterenka;
		public static AnimationFlyweight lvl1_en_zep_sponson;
		public static AnimationFlyweight lvl1_en_zep_sponson_ruined;
		public static AnimationFlyweight lvl1_en_zep_morgenstern;
		public static AnimationFlyweight lvl1_en_zep_morgenstern_cell;
		public static AnimationFlyweight lvl1_en_zep_morgenstern_mount;
		public static AnimationFlyweight lvl1_en_zep_morgenstern_death;
		public static AnimationFlyweight lvl1_en_zep_morgenstern_line;
		public static AnimationFlyweight lvl1_en_zep_core;
		public static AnimationFlyweight lvl1_en_zep_delta_gate;
		public static AnimationFlyweight lvl1_en_zep_vint;
		public static AnimationFlyweight lvl1_en_zep_vint_r;

		/// <summary>
		/// lvl1_bg_sputnik_factory and lvl6_bg_sputnik_factory are two separate fields, and
		/// assigning one does not change the other. lvl2 backgrounds begin on the next line with a
		/// sheet and two numbered backgrounds.
		/// </summary>
		public static AnimationFlyweight lvl1_bg_sputnik_factory;
		public static AnimationFlyweight lvl2_bg_sheet;
		public static AnimationFlyweight lvl2_bg_1;
		public static AnimationFlyweight lvl2_bg_2;
		public static AnimationFlyweight lvl2_bg_stone_grass;
		public static AnimationFlyweight lvl2_bg_stone_grass_1;
		public static AnimationFlyweight lvl2_bg_tree;
		public static AnimationFlyweight lvl2_bg_waterwell;
		public static AnimationFlyweight lvl2_bg_road_vertical;
		public static AnimationFlyweight lvl2_bg_road_end;
		/// <summary>
		/// The forest suffixes are 8, 12, 4, 17, 21 and 25. They are not a contiguous run, so a
		/// loop from 1 to n will not reach them, and each has to be named.
		/// </summary>
		public static AnimationFlyweight lvl2_bg_forest_8;
		public static AnimationFlyweight lvl2_bg_forest_12;
		public static AnimationFlyweight lvl2_bg_forest_4;
		public static AnimationFlyweight lvl2_bg_forest_17;
		public static AnimationFlyweight lvl2_bg_forest_21;
		public static AnimationFlyweight lvl2_bg_forest_25;
		public static AnimationFlyweight lvl2_env_bruecke;
		public static AnimationFlyweight lvl2_env_church;
		/// <summary>
		/// Four grave fields and nine dirt fields, each numbered from 1 and each its own field.
		/// </summary>
		public static AnimationFlyweight lvl2_bg_grave_1;
		public static AnimationFlyweight lvl2_bg_grave_2;
		public static AnimationFlyweight lvl2_bg_grave_3;
		public static AnimationFlyweight lvl2_bg_grave_4;
		public static AnimationFlyweight lvl2_bg_dirt_1;
		public static AnimationFlyweight lvl2_bg_dirt_2;
		public static AnimationFlyweight lvl2_bg_dirt_3;
		public static AnimationFlyweight lvl2_bg_dirt_4;
		public static AnimationFlyweight lvl2_bg_dirt_5;
		public static AnimationFlyweight lvl2_bg_dirt_6;
		public static AnimationFlyweight lvl2_bg_dirt_7;
		public static AnimationFlyweight lvl2_bg_dirt_8;
		public static AnimationFlyweight lvl2_bg_dirt_9;
		/// <summary>
		/// Three m_head variants: the plain one, then _2 and _3.
		/// </summary>
		public static AnimationFlyweight lvl2_bg_m_head;
		public static AnimationFlyweight lvl2_bg_m_head_2;
		public static AnimationFlyweight lvl2_bg_m_head_3;
		public static AnimationFlyweight lvl2_env_plane_pipeline;
		public static AnimationFlyweight lvl2_env_boiler;
		/// <summary>
		/// Fifteen pipe fields, lvl2_bg_pipe_1 to lvl2_bg_pipe_15. A pipe index chosen at run time
		/// needs an explicit table, and 0 or 16 have no field.
		/// </summary>
		public static AnimationFlyweight lvl2_bg_pipe_1;
		public static AnimationFlyweight lvl2_bg_pipe_2;
		public static AnimationFlyweight lvl2_bg_pipe_3;
		public static AnimationFlyweight lvl2_bg_pipe_4;
		public static AnimationFlyweight lvl2_bg_pipe_5;
		public static AnimationFlyweight lvl2_bg_pipe_6;
		public static AnimationFlyweight lvl2_bg_pipe_7;
		public static AnimationFlyweight lvl2_bg_pipe_8;
		public static AnimationFlyweight lvl2_bg_pipe_9;
		public static AnimationFlyweight lvl2_bg_pipe_10;
		public static AnimationFlyweight lvl2_bg_pipe_11;
		public static AnimationFlyweight lvl2_bg_pipe_12;
		public static AnimationFlyweight lvl2_bg_pipe_13;
		public static AnimationFlyweight lvl2_bg_pipe_14;
		public static AnimationFlyweight lvl2_bg_pipe_15;
		/// <summary>
		/// lvl2 props: logs, four garg, three barrel and three trash fields. They are separate from
		/// the lvl5 barrel fields of the same numbering.
		/// </summary>
		public static AnimationFlyweight lvl2_env_logs;
		public static AnimationFlyweight lvl2_env_garg_1;
		public static AnimationFlyweight lvl2_env_garg_2;
		public static AnimationFlyweight lvl2_env_garg_3;
		public static AnimationFlyweight lvl2_env_garg_4;
		public static AnimationFlyweight lvl2_env_barrel_1;
		public static AnimationFlyweight lvl2_env_barrel_2;
		public static AnimationFlyweight lvl2_env_barrel_3;
		public static AnimationFlyweight lvl2_env_trash_1;
		public static AnimationFlyweight lvl2_env_trash_2;
		public static AnimationFlyweight lvl2_env_trash_3;
		public static AnimationFlyweight lvl2_bg_kustiki_v_kamne;
		public static AnimationFlyweight lvl2_torch;
		/// <summary>
		/// The bird has a live animation and a death animation, followed by wall, gate_good and
		/// gate_bad.
		/// </summary>
		public static AnimationFlyweight lvl2_en_bird;
		public static AnimationFlyweight lvl2_en_bird_death;
		public static AnimationFlyweight lvl2_wall;
		public static AnimationFlyweight lvl2_gate_good;
		public static AnimationFlyweight lvl2_gate_bad;
		/// <summary>
		/// The press is seven static parts: balk, base, blade, clock, cross, podstavka and
		/// telescope.
		/// </summary>
		public static AnimationFlyweight lvl2_press_balk;
		public static AnimationFlyweight lvl2_press_base;
		public static AnimationFlyweight lvl2_press_blade;
		public static AnimationFlyweight lvl2_press_clock;
		public static AnimationFlyweight lvl2_press_cross;
		public static AnimationFlyweight lvl2_press_podstavka;
		public static AnimationFlyweight lvl2_press_telescope;
		/// <summary>
		/// helli is eight parts: base, cannon, screw_back, screw_top, screw_top_big, sponson, death
		/// and light.
		/// </summary>
		public static AnimationFlyweight lvl2_helli_base;
		public static AnimationFlyweight lvl2_helli_cannon;
		public static AnimationFlyweight lvl2_helli_screw_back;
		public static AnimationFlyweight lvl2_helli_screw_top;
		public static AnimationFlyweight lvl2_helli_screw_top_big;
		public static AnimationFlyweight lvl2_helli_sponson;
		public static AnimationFlyweight lvl2_helli_death;
		public static AnimationFlyweight lvl2_helli_light;
		/// <summary>
		/// centipede has base, head and mandible parts. lvl2_asterix, just below, is a separate
		/// object from the sized asterix fields declared earlier.
		/// </summary>
		public static AnimationFlyweight lvl2_centipede_base;
		public static AnimationFlyweight lvl2_centipede_head;
		public static AnimationFlyweight lvl2_centipede_mandible;
		public static AnimationFlyweight lvl2_asterix;
		/// <summary>
		/// evil_man and its hand are two objects. lvl5_panzer_evil_man, further down, is a separate
		/// field.
		/// </summary>
		public static AnimationFlyweight lvl2_evil_man;
		public static AnimationFlyweight lvl2_evil_man_hand;
		/// <summary>
		/// schalter has a base and a hebel, followed by big_gate.
		/// </summary>
		public static AnimationFlyweight lvl2_schalter_base;
		public static AnimationFlyweight lvl2_schalter_hebel;
		public static AnimationFlyweight lvl2_big_gate;
		/// <summary>
		/// Mantis parts, nineteen fields in all: four body sizes named 256, 202, 128 and 90, join
		/// and join_little, leg_up and leg_down, engine, head, eye and eye_dead, tooth, a
		/// three-part hand, wing, a projectile, and porshen.
		/// </summary>
		public static AnimationFlyweight lvl2_mantis_body_256;
		public static AnimationFlyweight lvl2_mantis_body_202;
		public static AnimationFlyweight lvl2_mantis_body_128;
		public static AnimationFlyweight lvl2_mantis_body_90;
		public static AnimationFlyweight lvl2_mantis_join;
		public static AnimationFlyweight lvl2_mantis_join_little;
		public static AnimationFlyweight lvl2_mantis_leg_up;
		public static AnimationFlyweight lvl2_mantis_leg_down;
		public static AnimationFlyweight lvl2_mantis_engine;
		public static AnimationFlyweight lvl2_mantis_head;
		public static AnimationFlyweight lvl2_mantis_eye;
		public static AnimationFlyweight lvl2_mantis_eye_dead;
		public static AnimationFlyweight lvl2_mantis_tooth;
		public static AnimationFlyweight lvl2_mantis_hand_base;
		public static AnimationFlyweight lvl2_mantis_hand_middle;
		public static AnimationFlyweight lvl2_mantis_hand_blade;
		public static AnimationFlyweight lvl2_mantis_wing;
		public static AnimationFlyweight lvl2_mantis_power_fire_proj;
		public static AnimationFlyweight lvl2_mantis_porshen;

		/// <summary>
		/// lvl3 environment pieces: animals, elka variants, penek, a sheet of elki, buildings,
		/// boats and props.
		/// </summary>
		public static AnimationFlyweight lvl3_env_narwhal;
		public static AnimationFlyweight lvl3_env_orca;
		public static AnimationFlyweight lvl3_env_irbis;
		public static AnimationFlyweight lvl3_bg_1;
		public static AnimationFlyweight lvl3_elka;
		public static AnimationFlyweight lvl3_elka_2;
		public static AnimationFlyweight lvl3_elka_upala;
		public static AnimationFlyweight lvl3_penek;
		public static AnimationFlyweight lvl3_elki_sheet;
		public static AnimationFlyweight lvl3_big_delta_in_snow;
		/// <summary>
		/// lvl3_boat, lvl3_boat__2 (with a double underscore) and lvl3_boat_1 to _3 are five
		/// distinct fields, so the double underscore has to be typed exactly.
		/// </summary>
		public static AnimationFlyweight lvl3_boat;
		public static AnimationFlyweight lvl3_boat__2;
		public static AnimationFlyweight lvl3_eskimo;
		public static AnimationFlyweight lvl3_kristall;
		public static AnimationFlyweight lvl3_lesopilka;
		public static AnimationFlyweight lvl3_house_1;
		public static AnimationFlyweight lvl3_house_2;
		public static AnimationFlyweight lvl3_bridge;
		public static AnimationFlyweight lvl3_boat_1;
		public static AnimationFlyweight lvl3_boat_2;
		public static AnimationFlyweight lvl3_boat_3;
		public static AnimationFlyweight lvl3_morj;
		public static AnimationFlyweight lvl3_observatory;
		public static AnimationFlyweight lvl3_observatory_teleskop;
		public static AnimationFlyweight lvl3_snow_logs;
		public static AnimationFlyweight lvl3_snow_well;
		public static AnimationFlyweight lvl3_oil_tower;
		public static AnimationFlyweight lvl3_polar_bear;
		public static AnimationFlyweight lvl3_pri4al;
		/// <summary>
		/// The lvl3 ice set has ice_1 to ice_9 plus ice_9_2, and an ug subset with only 1, 3, 4, 7
		/// and 9. Code mapping a number onto ug fields has to handle 2, 5, 6 and 8, which have
		/// none.
		/// </summary>
		public static AnimationFlyweight lvl3_bg_sheet;
		public static AnimationFlyweight lvl3_bg_ice_water;
		public static AnimationFlyweight lvl3_bg_ice_1;
		public static AnimationFlyweight lvl3_bg_ice_2;
		public static AnimationFlyweight lvl3_bg_ice_3;
		public static AnimationFlyweight lvl3_bg_ice_4;
		public static AnimationFlyweight lvl3_bg_ice_5;
		public static AnimationFlyweight lvl3_bg_ice_6;
		public static AnimationFlyweight lvl3_bg_ice_7;
		public static AnimationFlyweight lvl3_bg_ice_8;
		public static AnimationFlyweight lvl3_bg_ice_9;
		public static AnimationFlyweight lvl3_bg_ice_9_2;
		public static AnimationFlyweight lvl3_bg_ice_ug_1;
		public static AnimationFlyweight lvl3_bg_ice_ug_3;
		public static AnimationFlyweight lvl3_bg_ice_ug_4;
		public static AnimationFlyweight lvl3_bg_ice_ug_7;
		public static AnimationFlyweight lvl3_bg_ice_ug_9;
		/// <summary>
		/// Four numbered snow pieces, then lesorub and mantrid enemy parts.
		/// </summary>
		public static AnimationFlyweight lvl3_bg_snow_1;
		public static AnimationFlyweight lvl3_bg_snow_2;
		public static AnimationFlyweight lvl3_bg_snow_3;
		public static AnimationFlyweight lvl3_bg_snow_4;
		public static AnimationFlyweight lvl3_en_lesorub_base;
		public static AnimationFlyweight lvl3_en_lesorub_axe;
		public static AnimationFlyweight lvl3_en_lesorub_death;
		/// <summary>
		/// The mantrid hand is five parts: base, prop, prop2, hand and finger.
		/// </summary>
		public static AnimationFlyweight lvl3_en_mantrid_hand_base;
		public static AnimationFlyweight lvl3_en_mantrid_hand_prop;
		public static AnimationFlyweight lvl3_en_mantrid_hand_prop2;
		public static AnimationFlyweight lvl3_en_mantrid_hand_hand;
		public static AnimationFlyweight lvl3_en_mantrid_hand_finger;

		/// <summary>
		/// snowraider is six parts: body, lamp, engine, ski, cannon_base and cannon_stvol.
		/// </summary>
		public static AnimationFlyweight lvl3_en_snowraider_body;
		public static AnimationFlyweight lvl3_en_snowraider_lamp;
		public static AnimationFlyweight lvl3_en_snowraider_engine;
		public static AnimationFlyweight lvl3_en_snowraider_ski;
		public static AnimationFlyweight lvl3_en_snowraider_cannon_base;
		public static AnimationFlyweight lvl3_en_snowraider_cannon_stvol;

		/// <summary>
		/// skyship is twenty-one parts. The separate _dead fields (cannon_base_dead, sponson_dead,
		/// top_cannon_dead) mean showing a destroyed part is a switch to another field, not a
		/// change to the intact one.
		/// </summary>
		public static AnimationFlyweight lvl3_skyship_bort;
		public static AnimationFlyweight lvl3_skyship_korma;
		public static AnimationFlyweight lvl3_skyship_paluba;
		public static AnimationFlyweight lvl3_skyship_screw;
		public static AnimationFlyweight lvl3_skyship_big_cannon;
		public static AnimationFlyweight lvl3_skyship_big_cannon_proj;
		public static AnimationFlyweight lvl3_skyship_big_cannon_base;
		public static AnimationFlyweight lvl3_skyship_big_screw;
		public static AnimationFlyweight lvl3_skyship_big_screw_base;
		public static AnimationFlyweight lvl3_skyship_cannon;
		public static AnimationFlyweight lvl3_skyship_cannon_base;
		public static AnimationFlyweight lvl3_skyship_cannon_base_dead;
		public static AnimationFlyweight lvl3_skyship_jet;
		public static AnimationFlyweight lvl3_skyship_screw_middle;
		public static AnimationFlyweight lvl3_skyship_sponson;
		public static AnimationFlyweight lvl3_skyship_sponson_dead;
		public static AnimationFlyweight lvl3_skyship_sponson_base;
		public static AnimationFlyweight lvl3_skyship_sponson_proj;
		public static AnimationFlyweight lvl3_skyship_top_cannon;
		public static AnimationFlyweight lvl3_skyship_top_cannon_dead;
		public static AnimationFlyweight lvl3_skyship_top_cannon_stvol;

		/// <summary>
		/// Two more effect/renderer pairs follow the _emmiter/_renderer naming: skyship_jet and
		/// snow.
		/// </summary>
		public static ProjectMercury.ParticleEffect lvl3_skyship_jet_emmiter;
		public static ProjectMercury.Renderers.Renderer lvl3_skyship_jet_renderer;
		public static ProjectMercury.ParticleEffect lvl3_snow_emmiter;
		public static ProjectMercury.Renderers.Renderer lvl3_snow_renderer;

		/// <summary>
		/// lvl3_wall, lvl3_wall1 and lvl3_wall2 sit beside the c-prefixed pieces (cwall_v, cwall_h,
		/// cwall_h_2, cwall_h_2_f, ctower, cmain, cfriend). All are separate statics. lvl4 starts
		/// with its own wall on the next lines.
		/// </summary>
		public static AnimationFlyweight lvl3_wall;
		public static AnimationFlyweight lvl3_wall1;
		public static AnimationFlyweight lvl3_wall2;
		public static AnimationFlyweight lvl3_cwall_v;
		public static AnimationFlyweight lvl3_cwall_h;
		public static AnimationFlyweight lvl3_cwall_h_2;
		public static AnimationFlyweight lvl3_cwall_h_2_f;
		public static AnimationFlyweight lvl3_ctower;
		public static AnimationFlyweight lvl3_cmain;
		public static AnimationFlyweight lvl3_cfriend;
		/// <summary>
		/// lvl4 backgrounds: waves in three variants, two oblomki, factory with a destroyed
		/// variant, ships and shore pieces.
		/// </summary>
		public static AnimationFlyweight lvl4_wall;
		public static AnimationFlyweight lvl4_bg_vodorosli;
		public static AnimationFlyweight lvl4_bg_wave;
		public static AnimationFlyweight lvl4_bg_wave2;
		public static AnimationFlyweight lvl4_bg_wave3;
		public static AnimationFlyweight lvl4_bg_oblomki_1;
		public static AnimationFlyweight lvl4_bg_oblomki_2;
		public static AnimationFlyweight lvl4_bg_vodovorot;
		public static AnimationFlyweight lvl4_bg_fish_farm;
		public static AnimationFlyweight lvl4_bg_prichal;
		public static AnimationFlyweight lvl4_bg_factory;
		public static AnimationFlyweight lvl4_bg_factory_destroyed;
		public static AnimationFlyweight lvl4_bg_korall;
		public static AnimationFlyweight lvl4_bg_xijina;
		public static AnimationFlyweight lvl4_bg_fisher;
		public static AnimationFlyweight lvl4_bg_palm;
		public static AnimationFlyweight lvl4_bg_monkey;
		public static AnimationFlyweight lvl4_bg_ship;
		public static AnimationFlyweight lvl4_bg_ship2;
		public static AnimationFlyweight lvl4_bg_kit;
		public static AnimationFlyweight lvl4_bg_utes;
		public static AnimationFlyweight lvl4_bg_pop;
		public static AnimationFlyweight lvl4_bg_makaka;

		/// <summary>
		/// lvl4 flyer and bomb parts. The bomb is four flyweights (cell, chunk, chunk_light,
		/// detonator) plus a sparks effect/renderer pair.
		/// </summary>
		public static AnimationFlyweight lvl4_flyer_base;
		public static AnimationFlyweight lvl4_cannon;
		public static AnimationFlyweight lvl4_bomb_cell;
		public static AnimationFlyweight lvl4_bomb_chunk;
		public static AnimationFlyweight lvl4_bomb_chunk_light;
		public static AnimationFlyweight lvl4_bomb_detonator;
		public static ProjectMercury.ParticleEffect lvl4_bomb_sparks_emmiter;
		public static ProjectMercury.Renderers.Renderer lvl4_bomb_sparks_renderer;

		/// <summary>
		/// killakopta is eight parts: base, cannon_base, cannon_muzzle, cockpit, leg, screw,
		/// screw_base and screw_tale.
		/// </summary>
		public static AnimationFlyweight lvl4_killakopta_base;
		public static AnimationFlyweight lvl4_killakopta_cannon_base;
		public static AnimationFlyweight lvl4_killakopta_cannon_muzzle;
		public static AnimationFlyweight lvl4_killakopta_cockpit;
		public static AnimationFlyweight lvl4_killakopta_leg;
		public static AnimationFlyweight lvl4_killakopta_screw;
		public static AnimationFlyweight lvl4_killakopta_screw_base;
		public static AnimationFlyweight lvl4_killakopta_screw_tale;

		// Cancer
		public static AnimationFlyweight lvl4_cancer_panzer;
		/// <summary>
		/// The cancer set has eleven fields, counting panzer above. Its join and leg names mirror
		/// the lvl2 mantis set, but they are separate objects.
		/// </summary>
		public static AnimationFlyweight lvl4_cancer_eye;
		public static AnimationFlyweight lvl4_cancer_eye_light;
		public static AnimationFlyweight lvl4_cancer_eye_light_oreol;
		public static AnimationFlyweight lvl4_cancer_hand_base;
		public static AnimationFlyweight lvl4_cancer_mandibula;
		public static AnimationFlyweight lvl4_cancer_join_anim;
		public static AnimationFlyweight lvl4_cancer_join_little_anim;
		public static AnimationFlyweight lvl4_cancer_leg_up_anim;
		public static AnimationFlyweight lvl4_cancer_leg_down_anim;
		public static AnimationFlyweight lvl4_cancer_cannon;

		// Beholder
		public static AnimationFlyweight lvl4_beholder_eye;
		/// <summary>
		/// The beholder is eight flyweights, eye (just above) through wing, plus two particle
		/// effects, each declared with a Renderer after it.
		/// </summary>
		public static AnimationFlyweight lvl4_beholder_lamp;
		public static AnimationFlyweight lvl4_beholder_lamp_light;
		public static AnimationFlyweight lvl4_beholder_lamp_light_oreol;
		public static AnimationFlyweight lvl4_beholder_linse;
		public static AnimationFlyweight lvl4_beholder_obod;
		public static AnimationFlyweight lvl4_beholder_tale;
		public static AnimationFlyweight lvl4_beholder_wing;
		public static ProjectMercury.ParticleEffect lvl4_beholder_sparks_emmiter;
		/// <summary>
		/// This Renderer's name lacks the lvl4_beholder_ stem and the _renderer suffix, so a text
		/// search on either will not find it.
		/// </summary>
		public static ProjectMercury.Renderers.Renderer r;
		public static ProjectMercury.ParticleEffect lvl4_beholder_laser_emmiter;
		public static ProjectMercury.Renderers.Renderer lvl4_beholder_laser_renderer;

		/// <summary>
		/// The castle group has walls, figures and three weapon sets (cannon, fire, laser), each
		/// built from several flyweights.
		/// </summary>
		public static AnimationFlyweight lvl4_castle_walls_512;
		public static AnimationFlyweight lvl4_castle_soldat;
		public static AnimationFlyweight lvl4_castle_general;
		public static AnimationFlyweight lvl4_castle_general_white_flag;
		public static AnimationFlyweight lvl4_castle_cannon_base;
		public static AnimationFlyweight lvl4_castle_cannon_middle;
		public static AnimationFlyweight lvl4_castle_cannon_muzzle;
		public static AnimationFlyweight lvl4_castle_fire_pump;
		public static AnimationFlyweight lvl4_castle_fire_barrel;
		public static AnimationFlyweight lvl4_castle_fire_muzzle;
		public static AnimationFlyweight lvl4_castle_fire_balk_base;
		public static AnimationFlyweight lvl4_castle_fire_balk_end;
		/// <summary>
		/// Three napalm fields numbered 1 to 3.
		/// </summary>
		public static AnimationFlyweight lvl4_castle_napalm_1;
		public static AnimationFlyweight lvl4_castle_napalm_2;
		public static AnimationFlyweight lvl4_castle_napalm_3;
		/// <summary>
		/// The laser has base, muzzle, lamp, lamp_oreol, wheel, the beam with sparks and end, and
		/// two balk fields.
		/// </summary>
		public static AnimationFlyweight lvl4_castle_laser_base;
		public static AnimationFlyweight lvl4_castle_laser_muzzle;
		public static AnimationFlyweight lvl4_castle_laser_lamp;
		public static AnimationFlyweight lvl4_castle_laser_lamp_oreol;
		public static AnimationFlyweight lvl4_castle_laser_wheel;
		public static AnimationFlyweight lvl4_castle_laser_beam_sparks;
		public static AnimationFlyweight lvl4_castle_laser_beam;
		public static AnimationFlyweight lvl4_castle_laser_beam_end;
		public static AnimationFlyweight lvl4_castle_laser_balk;
		public static AnimationFlyweight lvl4_castle_laser_balk_2;

		/// <summary>
		/// lvl5 environment animals: lvy, varan, slon and nosorog.
		/// </summary>
		public static AnimationFlyweight lvl5_env_lvy;
		public static AnimationFlyweight lvl5_env_varan;
		public static AnimationFlyweight lvl5_env_slon;
		public static AnimationFlyweight lvl5_env_nosorog;

		/// <summary>
		/// Four lvl5 sheet flyweights (takir, palm, walls, buriki) declared ahead of the pieces
		/// named after them. A road sheet follows further down.
		/// </summary>
		public static AnimationFlyweight lvl5_bg_takir_sheet;
		public static AnimationFlyweight lvl5_bg_palm_sheet;
		public static AnimationFlyweight lvl5_bg_walls_sheet;
		public static AnimationFlyweight lvl5_bg_buriki_sheet;
		public static AnimationFlyweight lvl5_bg_1;
		public static AnimationFlyweight lvl5_bg_barxan_1;
		public static AnimationFlyweight lvl5_bg_barxan_2;
		/// <summary>
		/// Road pieces are named by letter combinations: e, es, esw, n, ne, nes, nesw, new, ns,
		/// nsw, nw, s, sw, w and we. The letters are part of each name, so choosing a piece by
		/// combination needs a hand-built table. The roads end in we, while the walls below use ew.
		/// </summary>
		public static AnimationFlyweight lvl5_bg_road_sheet;
		public static AnimationFlyweight lvl5_bg_road_e;
		public static AnimationFlyweight lvl5_bg_road_es;
		public static AnimationFlyweight lvl5_bg_road_esw;
		public static AnimationFlyweight lvl5_bg_road_n;
		public static AnimationFlyweight lvl5_bg_road_ne;
		public static AnimationFlyweight lvl5_bg_road_nes;
		public static AnimationFlyweight lvl5_bg_road_nesw;
		public static AnimationFlyweight lvl5_bg_road_new;
		public static AnimationFlyweight lvl5_bg_road_ns;
		public static AnimationFlyweight lvl5_bg_road_nsw;
		public static AnimationFlyweight lvl5_bg_road_nw;
		public static AnimationFlyweight lvl5_bg_road_s;
		public static AnimationFlyweight lvl5_bg_road_sw;
		public static AnimationFlyweight lvl5_bg_road_w;
		public static AnimationFlyweight lvl5_bg_road_we;
		public static AnimationFlyweight lvl5_bg_road_takir;
		public static AnimationFlyweight lvl5_bg_road_takir_end;
		public static AnimationFlyweight lvl5_bg_road_takir_sand;
		/// <summary>
		/// lvl5 walls use eleven combinations plus w_up, w_down, w_left, w_right, w_L and w_J, two
		/// gates and four add pieces (l, r, u, d).
		/// </summary>
		public static AnimationFlyweight lvl5_bg_walls_es;
		public static AnimationFlyweight lvl5_bg_walls_esw;
		public static AnimationFlyweight lvl5_bg_walls_ne;
		public static AnimationFlyweight lvl5_bg_walls_nes;
		public static AnimationFlyweight lvl5_bg_walls_nesw;
		public static AnimationFlyweight lvl5_bg_walls_new;
		public static AnimationFlyweight lvl5_bg_walls_ns;
		public static AnimationFlyweight lvl5_bg_walls_nsw;
		public static AnimationFlyweight lvl5_bg_walls_nw;
		public static AnimationFlyweight lvl5_bg_walls_sw;
		public static AnimationFlyweight lvl5_bg_walls_ew;
		public static AnimationFlyweight lvl5_bg_walls_w_up;
		public static AnimationFlyweight lvl5_bg_walls_w_down;
		public static AnimationFlyweight lvl5_bg_walls_w_left;
		public static AnimationFlyweight lvl5_bg_walls_w_right;
		public static AnimationFlyweight lvl5_bg_walls_w_L;
		public static AnimationFlyweight lvl5_bg_walls_w_J;
		public static AnimationFlyweight lvl5_bg_walls_gate;
		public static AnimationFlyweight lvl5_bg_walls_gate_little;
		public static AnimationFlyweight lvl5_bg_walls_add_l;
		public static AnimationFlyweight lvl5_bg_walls_add_r;
		public static AnimationFlyweight lvl5_bg_walls_add_u;
		public static AnimationFlyweight lvl5_bg_walls_add_d;
		/// <summary>
		/// Sixteen palm fields: c, e, n, ne, ner, nw, nwr, s, se, ser, sw, sw_1, sw_2, swr, w and
		/// add. lvl5_bg_palm, palm_rich and palm_j further down are different fields.
		/// </summary>
		public static AnimationFlyweight lvl5_bg_palm_c;
		public static AnimationFlyweight lvl5_bg_palm_e;
		public static AnimationFlyweight lvl5_bg_palm_n;
		public static AnimationFlyweight lvl5_bg_palm_ne;
		public static AnimationFlyweight lvl5_bg_palm_ner;
		public static AnimationFlyweight lvl5_bg_palm_nw;
		public static AnimationFlyweight lvl5_bg_palm_nwr;
		public static AnimationFlyweight lvl5_bg_palm_s;
		public static AnimationFlyweight lvl5_bg_palm_se;
		public static AnimationFlyweight lvl5_bg_palm_ser;
		public static AnimationFlyweight lvl5_bg_palm_sw;
		public static AnimationFlyweight lvl5_bg_palm_sw_1;
		public static AnimationFlyweight lvl5_bg_palm_sw_2;
		public static AnimationFlyweight lvl5_bg_palm_swr;
		public static AnimationFlyweight lvl5_bg_palm_w;
		public static AnimationFlyweight lvl5_bg_palm_add;
		public static AnimationFlyweight lvl5_bg_cactus;
		public static AnimationFlyweight lvl5_bg_plant;
		public static AnimationFlyweight lvl5_bg_stones;
		public static AnimationFlyweight lvl5_bg_stones2;
		public static AnimationFlyweight lvl5_bg_oazis;
		/// <summary>
		/// House sizes are part of the names (128x128, 128x192L, 128x192R, 256x128), as are the
		/// shater sizes 128 and 96 beside shater_big.
		/// </summary>
		public static AnimationFlyweight lvl5_bg_house_128x128;
		public static AnimationFlyweight lvl5_bg_house_128x192L;
		public static AnimationFlyweight lvl5_bg_house_128x192R;
		public static AnimationFlyweight lvl5_bg_house_256x128;
		public static AnimationFlyweight lvl5_bg_shater_128;
		public static AnimationFlyweight lvl5_bg_shater_96;
		public static AnimationFlyweight lvl5_bg_shater_big;
		public static AnimationFlyweight lvl5_bg_sah1;
		public static AnimationFlyweight lvl5_bg_steam2;
		public static AnimationFlyweight lvl5_bg_steam3;
		public static AnimationFlyweight lvl5_bg_shai_halud;
		public static AnimationFlyweight lvl5_bg_waterwell;
		public static AnimationFlyweight lvl5_bg_palm;
		public static AnimationFlyweight lvl5_bg_palm_rich;
		public static AnimationFlyweight lvl5_bg_palm_j;
		/// <summary>
		/// Pyramid pieces are f_base, f_v and f_h, with lvl5_bg_brunnen declared between f_v and
		/// f_h, then pyramids numbered 1 to 3.
		/// </summary>
		public static AnimationFlyweight lvl5_bg_pyramid_f_base;
		public static AnimationFlyweight lvl5_bg_pyramid_f_v;
		public static AnimationFlyweight lvl5_bg_brunnen;
		public static AnimationFlyweight lvl5_bg_pyramid_f_h;
		public static AnimationFlyweight lvl5_bg_pyramid_1;
		public static AnimationFlyweight lvl5_bg_pyramid_2;
		public static AnimationFlyweight lvl5_bg_pyramid_3;
		/// <summary>
		/// Two griffin fields and four korovan fields (korovan, then 1 to 3), followed by palace.
		/// </summary>
		public static AnimationFlyweight lvl5_bg_griffin;
		public static AnimationFlyweight lvl5_bg_griffin2;
		public static AnimationFlyweight lvl5_bg_korovan;
		public static AnimationFlyweight lvl5_bg_korovan1;
		public static AnimationFlyweight lvl5_bg_korovan2;
		public static AnimationFlyweight lvl5_bg_korovan3;
		public static AnimationFlyweight lvl5_bg_palace;
		/// <summary>
		/// lvl5 barrels 1 to 3 are separate from the lvl2 barrel fields.
		/// </summary>
		public static AnimationFlyweight lvl5_env_barrel_1;
		public static AnimationFlyweight lvl5_env_barrel_2;
		public static AnimationFlyweight lvl5_env_barrel_3;
		public static AnimationFlyweight lvl5_scorpy;
		public static AnimationFlyweight lvl5_sand_cannon;
		/// <summary>
		/// nagibatel is seven parts: base, screw, gatling, gear, two projectiles and sparks.
		/// </summary>
		public static AnimationFlyweight lvl5_nagibatel_base;
		public static AnimationFlyweight lvl5_nagibatel_screw;
		public static AnimationFlyweight lvl5_nagibatel_gatling;
		public static AnimationFlyweight lvl5_nagibatel_gear;
		public static AnimationFlyweight lvl5_nagibatel_proj_1;
		public static AnimationFlyweight lvl5_nagibatel_proj_2;
		public static AnimationFlyweight lvl5_nagibatel_sparks;

		/// <summary>
		/// lineship is five parts: base, multimelta, cannon, cabine and screw.
		/// </summary>
		public static AnimationFlyweight lvl5_lineship_base;
		public static AnimationFlyweight lvl5_lineship_multimelta;
		public static AnimationFlyweight lvl5_lineship_cannon;
		public static AnimationFlyweight lvl5_lineship_cabine;
		public static AnimationFlyweight lvl5_lineship_screw;
		/// <summary>
		/// Panzer parts have _broken variants for minitower, minitower_cannon, sponson_cannon and
		/// tower_cannon; evil_man has _defeated, and track has _rev. Each variant is its own
		/// object, so switching look means reading a different field.
		/// </summary>
		public static AnimationFlyweight lvl5_panzer_axe;
		public static AnimationFlyweight lvl5_panzer_barrel;
		public static AnimationFlyweight lvl5_panzer_base;
		public static AnimationFlyweight lvl5_panzer_evil_man;
		public static AnimationFlyweight lvl5_panzer_evil_man_defeated;
		public static AnimationFlyweight lvl5_panzer_minitower;
		public static AnimationFlyweight lvl5_panzer_minitower_broken;
		public static AnimationFlyweight lvl5_panzer_minitower_cannon;
		public static AnimationFlyweight lvl5_panzer_minitower_cannon_broken;
		public static AnimationFlyweight lvl5_panzer_obves;
		public static AnimationFlyweight lvl5_panzer_sponson;
		public static AnimationFlyweight lvl5_panzer_sponson_cannon;
		public static AnimationFlyweight lvl5_panzer_sponson_cannon_broken;
		public static AnimationFlyweight lvl5_panzer_sponson_ry4ag;
		public static AnimationFlyweight lvl5_panzer_tower;
		public static AnimationFlyweight lvl5_panzer_tower_cannon;
		public static AnimationFlyweight lvl5_panzer_tower_cannon_broken;
		public static AnimationFlyweight lvl5_panzer_track;
		public static AnimationFlyweight lvl5_panzer_track_rev;
		/// <summary>
		/// lvl6 begins with helldelta and mongol, then the vulkan group. vulkan_cannon_destructed
		/// is kept beside vulkan_cannon as its own field.
		/// </summary>
		public static AnimationFlyweight lvl6_helldelta;
		public static AnimationFlyweight lvl6_mongol;
		public static AnimationFlyweight lvl6_vulkan_base;
		public static AnimationFlyweight lvl6_vulkan_tsokol;
		public static AnimationFlyweight lvl6_vulkan_cannon;
		public static AnimationFlyweight lvl6_vulkan_cannon_destructed;
		public static AnimationFlyweight lvl6_vulkan_roof;
		/// <summary>
		/// skorlupa is five parts: shell, podporka, screw, engine and cannon.
		/// </summary>
		public static AnimationFlyweight lvl6_skorlupa_shell;
		public static AnimationFlyweight lvl6_skorlupa_podporka;
		public static AnimationFlyweight lvl6_skorlupa_screw;
		public static AnimationFlyweight lvl6_skorlupa_engine;
		public static AnimationFlyweight lvl6_skorlupa_cannon;

		/// <summary>
		/// The turtle set has twenty-eight flyweights, from eye_cannon_1 to back_cannon, plus an
		/// eye effect/renderer pair. stalin_organ_cannon_d is its own field next to
		/// stalin_organ_cannon.
		/// </summary>
		public static AnimationFlyweight lvl6_turtle_eye_cannon_1;
		public static AnimationFlyweight lvl6_turtle_eye_cannon_2;
		public static AnimationFlyweight lvl6_turtle_eye_cannon_base;
		public static AnimationFlyweight lvl6_turtle_eye_cannon_proj;
		public static AnimationFlyweight lvl6_turtle_garpun;
		public static AnimationFlyweight lvl6_turtle_garpun_base;
		public static AnimationFlyweight lvl6_turtle_hand_base;
		public static AnimationFlyweight lvl6_turtle_lokot;
		public static AnimationFlyweight lvl6_turtle_stalin_organ_base;
		public static AnimationFlyweight lvl6_turtle_stalin_organ_cannon;
		public static AnimationFlyweight lvl6_turtle_stalin_organ_cannon_d;
		public static AnimationFlyweight lvl6_turtle_base;
		public static AnimationFlyweight lvl6_turtle_head;
		public static AnimationFlyweight lvl6_turtle_head_cannon;
		public static AnimationFlyweight lvl6_turtle_jvalo;
		public static AnimationFlyweight lvl6_turtle_jvalo_base;
		public static AnimationFlyweight lvl6_turtle_king;
		public static AnimationFlyweight lvl6_turtle_king_cannon;
		public static AnimationFlyweight lvl6_turtle_kle6nya;
		public static AnimationFlyweight lvl6_turtle_mask;
		public static AnimationFlyweight lvl6_turtle_middle;
		public static AnimationFlyweight lvl6_turtle_pulemet;
		public static AnimationFlyweight lvl6_turtle_skull;
		public static AnimationFlyweight lvl6_turtle_skull_4;
		public static AnimationFlyweight lvl6_turtle_wirbel;
		public static AnimationFlyweight lvl6_turtle_lopast;
		public static AnimationFlyweight lvl6_turtle_hand;
		public static AnimationFlyweight lvl6_turtle_back_cannon;
		public static ProjectMercury.ParticleEffect lvl6_turtle_eye_emmiter;
		public static ProjectMercury.Renderers.Renderer lvl6_turtle_eye_renderer;

		/// <summary>
		/// turtle_core_option is declared apart from the other turtle fields.
		/// </summary>
		public static AnimationFlyweight lvl6_turtle_core_option;

		/// <summary>
		/// lvl6 has four sheets: bg, burned_trees, walls and okopy. Burned trees use thirteen
		/// letter forms: c, e, n, ne, ner, nw, nwr, s, se, ser, sw, swr and w.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_sheet;
		public static AnimationFlyweight lvl6_bg_burned_trees_sheet;
		public static AnimationFlyweight lvl6_bg_burned_trees_c;
		public static AnimationFlyweight lvl6_bg_burned_trees_e;
		public static AnimationFlyweight lvl6_bg_burned_trees_n;
		public static AnimationFlyweight lvl6_bg_burned_trees_ne;
		public static AnimationFlyweight lvl6_bg_burned_trees_ner;
		public static AnimationFlyweight lvl6_bg_burned_trees_nw;
		public static AnimationFlyweight lvl6_bg_burned_trees_nwr;
		public static AnimationFlyweight lvl6_bg_burned_trees_s;
		public static AnimationFlyweight lvl6_bg_burned_trees_se;
		public static AnimationFlyweight lvl6_bg_burned_trees_ser;
		public static AnimationFlyweight lvl6_bg_burned_trees_sw;
		public static AnimationFlyweight lvl6_bg_burned_trees_swr;
		public static AnimationFlyweight lvl6_bg_burned_trees_w;
		/// <summary>
		/// lvl6 walls repeat the eleven lvl5 wall combinations, then add four end pieces: send,
		/// nend, wend and eend.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_walls_sheet;
		public static AnimationFlyweight lvl6_bg_walls_es;
		public static AnimationFlyweight lvl6_bg_walls_esw;
		public static AnimationFlyweight lvl6_bg_walls_ne;
		public static AnimationFlyweight lvl6_bg_walls_nes;
		public static AnimationFlyweight lvl6_bg_walls_nesw;
		public static AnimationFlyweight lvl6_bg_walls_new;
		public static AnimationFlyweight lvl6_bg_walls_ns;
		public static AnimationFlyweight lvl6_bg_walls_nsw;
		public static AnimationFlyweight lvl6_bg_walls_nw;
		public static AnimationFlyweight lvl6_bg_walls_sw;
		public static AnimationFlyweight lvl6_bg_walls_ew;
		public static AnimationFlyweight lvl6_bg_walls_send;
		public static AnimationFlyweight lvl6_bg_walls_nend;
		public static AnimationFlyweight lvl6_bg_walls_wend;
		public static AnimationFlyweight lvl6_bg_walls_eend;
		public static AnimationFlyweight lvl6_bg_lava;
		/// <summary>
		/// okopy has the same eleven combinations plus four end pieces, declared in the order nend,
		/// wend, send, eend, unlike the walls above.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_okopy_sheet;
		public static AnimationFlyweight lvl6_bg_okopy_es;
		public static AnimationFlyweight lvl6_bg_okopy_esw;
		public static AnimationFlyweight lvl6_bg_okopy_ne;
		public static AnimationFlyweight lvl6_bg_okopy_nes;
		public static AnimationFlyweight lvl6_bg_okopy_nesw;
		public static AnimationFlyweight lvl6_bg_okopy_new;
		public static AnimationFlyweight lvl6_bg_okopy_ns;
		public static AnimationFlyweight lvl6_bg_okopy_nsw;
		public static AnimationFlyweight lvl6_bg_okopy_nw;
		public static AnimationFlyweight lvl6_bg_okopy_sw;
		public static AnimationFlyweight lvl6_bg_okopy_ew;
		public static AnimationFlyweight lvl6_bg_okopy_nend;
		public static AnimationFlyweight lvl6_bg_okopy_wend;
		public static AnimationFlyweight lvl6_bg_okopy_send;
		public static AnimationFlyweight lvl6_bg_okopy_eend;
		/// <summary>
		/// Misc lvl6 pieces: angel_statue, dark_cloud, gnezdo, and two graves, each with an _a
		/// twin.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_angel_statue;
		public static AnimationFlyweight lvl6_bg_dark_cloud;
		public static AnimationFlyweight lvl6_bg_gnezdo;
		public static AnimationFlyweight lvl6_bg_grave1;
		public static AnimationFlyweight lvl6_bg_grave2;
		public static AnimationFlyweight lvl6_bg_grave1_a;
		public static AnimationFlyweight lvl6_bg_grave2_a;

		/// <summary>
		/// Scenery and props: a destroyed house, the inferno castle, machines numbered 1 to 3, four
		/// schlagbaum fields suffixed nw, ne, sw and se, and five vyshka parts.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_house_destroyed;
		public static AnimationFlyweight lvl6_bg_inferno_castle;
		public static AnimationFlyweight lvl6_bg_matjugalnik;
		public static AnimationFlyweight lvl6_env_meshki;
		public static AnimationFlyweight lvl6_env_provolka_koljuchaja;
		public static AnimationFlyweight lvl6_bg_rosted_machine_1;
		public static AnimationFlyweight lvl6_bg_rosted_machine_2;
		public static AnimationFlyweight lvl6_bg_rosted_machine_3;
		public static AnimationFlyweight lvl6_bg_sirena;
		public static AnimationFlyweight lvl6_bg_schlagbaum_nw;
		public static AnimationFlyweight lvl6_bg_schlagbaum_ne;
		public static AnimationFlyweight lvl6_bg_schlagbaum_sw;
		public static AnimationFlyweight lvl6_bg_schlagbaum_se;
		public static AnimationFlyweight lvl6_bg_sputnik_factory;
		public static AnimationFlyweight lvl6_bg_tank_ej;
		public static AnimationFlyweight lvl6_bg_treshina;
		public static AnimationFlyweight lvl6_bg_tunnel;
		public static AnimationFlyweight lvl6_bg_vyshka;
		public static AnimationFlyweight lvl6_bg_vyshka_projector;
		public static AnimationFlyweight lvl6_bg_vyshka_roof;
		public static AnimationFlyweight lvl6_bg_vyshka_rupor;
		public static AnimationFlyweight lvl6_bg_vyshka_beam;
		/// <summary>
		/// Three vulcan sizes are named in the fields: 128, 192 and 256.
		/// </summary>
		public static AnimationFlyweight lvl6_env_vulcan_128;
		public static AnimationFlyweight lvl6_env_vulcan_192;
		public static AnimationFlyweight lvl6_env_vulcan_256;


		/// <summary>
		/// Seven lvl6 pieces have an _a twin (kristall_little, env_kristall, skeleton,
		/// skeleton_cow, skull, skulls, kamni). Three have a _b twin (skeleton, skeleton_cow,
		/// skull). Every twin is a distinct field.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_kristall_little;
		public static AnimationFlyweight lvl6_env_kristall;
		public static AnimationFlyweight lvl6_bg_skeleton;
		public static AnimationFlyweight lvl6_bg_skeleton_cow;
		public static AnimationFlyweight lvl6_bg_skull;
		public static AnimationFlyweight lvl6_bg_skulls;
		public static AnimationFlyweight lvl6_bg_kristall_little_a;
		public static AnimationFlyweight lvl6_env_kristall_a;
		public static AnimationFlyweight lvl6_env_mostik;
		public static AnimationFlyweight lvl6_bg_skeleton_a;
		public static AnimationFlyweight lvl6_bg_skeleton_cow_a;
		public static AnimationFlyweight lvl6_bg_skull_a;
		public static AnimationFlyweight lvl6_bg_skulls_a;
		public static AnimationFlyweight lvl6_bg_kamni;
		public static AnimationFlyweight lvl6_bg_kamni_a;
		public static AnimationFlyweight lvl6_bg_big_kamni;
		public static AnimationFlyweight lvl6_bg_gryzly;
		public static AnimationFlyweight lvl6_bg_stena_truba;
		public static AnimationFlyweight lvl6_bg_kokokust;
		public static AnimationFlyweight lvl6_bg_rail_l;
		public static AnimationFlyweight lvl6_bg_rail_r;
		public static AnimationFlyweight lvl6_bg_altar;
		public static AnimationFlyweight lvl6_bg_garg;
		public static AnimationFlyweight lvl6_bg_waterwell_hell;
		public static AnimationFlyweight lvl6_bg_skeleton_b;
		public static AnimationFlyweight lvl6_bg_skeleton_cow_b;
		public static AnimationFlyweight lvl6_bg_skull_b;

		/// <summary>
		/// Twelve after fields. wheat also comes as w, e, s, se and sw, and road has an _s form.
		/// </summary>
		public static AnimationFlyweight lvl6_bg_after_grass;
		public static AnimationFlyweight lvl6_bg_after_tree;
		public static AnimationFlyweight lvl6_bg_after_wheat;
		public static AnimationFlyweight lvl6_bg_after_apple;
		public static AnimationFlyweight lvl6_bg_after_road;
		public static AnimationFlyweight lvl6_bg_after_wheat_w;
		public static AnimationFlyweight lvl6_bg_after_wheat_e;
		public static AnimationFlyweight lvl6_bg_after_wheat_s;
		public static AnimationFlyweight lvl6_bg_after_wheat_se;
		public static AnimationFlyweight lvl6_bg_after_wheat_sw;
		public static AnimationFlyweight lvl6_bg_after_road_s;
		public static AnimationFlyweight lvl6_bg_after_stone_grass;


		/// <summary>
		/// The only private field shown. Being an instance field, each TextureManager carries its
		/// own reference, so static code here cannot reach it without an instance.
		/// </summary>
		private Game game;
	}
}
