using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class Ship : GameObject
    {
        public const int VK_AMMOUNT = 8;

        public enum VirtualKeys {
            VK_LEFT, VK_RIGHT, VK_UP, VK_DOWN, VK_FIRE, VK_FIRE_HEAVY, VK_PREV_WEAPON, VK_NEXT_WEAPON
        }

        public enum State {
            STAY, FLY_NORTH, FLY_NORTH_OST, FLY_OST, FLY_SOUTH_OST, FLY_SOUTH, FLY_SOUTH_WEST, FLY_WEST, FLY_NORTH_WEST
        }

        public static int MAX_MISSLES = Balance.SHIP_MAX_MISSLES_COUNT;
        public static int MAX_LIVES = Balance.SHIP_MAX_LIFES;
        private static int INERTIA_UPDATE_RATE = 70;

        private static int SHEEP_MOVE_SPEED = Balance.SHIP_SPEED;

        public static Vector2 DEFAULT_SHIP_POS = new Vector2(Misc.screenWidth / 2 - TextureManager.shipStayAnim.images[0].Width / 2,
                                                      Misc.screenHeight / 4 * 3 - TextureManager.shipStayAnim.images[0].Height / 2);

        public int score = 0;
        public int lifes = Balance.SHIP_LIFES;
        public int max_hp = Balance.SHIP_HP;
        public bool deathByWall = false;

        public State state = State.STAY;
        private Animation flyNorthAnim, flyNorthOstAnim, flyOstAnim, flySouthOstAnim, flySouthAnim, 
                          flySouthWestAnim, flyWestAnim, flyNorthWestAnim, vint;

        private bool immortal = false;
        public bool Immortal {
            get {
                return immortal;
            }
            set
            {
                immortal = value;
            }
        }
        private List<Animation> anims;

        public Vector2 inertia;

        public static int MAX_INERTIA;
        private int lastInertiaUpdateTime = 0;

        private Range screwAngle = new Range(0, 3.4028235E+38f, 0.5f);
        public Interval power = new Interval(Balance.SHIP_LITTLE_POWER_STEP*2);

        private LightWeapon lightWeapon;
        public ChargeWeapon chargeWeapon;
        private ParticleEmitter leftJet, rightJet;

        public Option leftOption = null;
        public Option rightOption = null;

        ShipButtonMapper keyMapper;

        public PlayerIndex playerIndex;
        public bool blockInput = false;
        public Vector2 mouseDirection = Vector2.Zero;

        public Animation deathGear;
        private Range death_gear_rotation = new Pulser(0, 0, 3.4028235E+38f, 0.1f);
        private Range death_gear_scale = new Range( 0,0, 2, 0.2f );
        private Range death_gear_scale_speed = new Range( 0, 0.5f, 0.06f );
        private static float death_gear_transparency = 0.3f;
        private static Color alphaClr = new Color(death_gear_transparency, death_gear_transparency, death_gear_transparency, death_gear_transparency);

        public bool goUpAfterDeath = false;
        public bool mouseBug = false;

        public Ship(ShipButtonMapper keyMapper)
            : base(DEFAULT_SHIP_POS, SHEEP_MOVE_SPEED,
                  new Rectangle(0, 0, TextureManager.shipStayAnim.images[0].Width, TextureManager.shipStayAnim.images[0].Height), Balance.SHIP_HP)
        {
            MAX_INERTIA = Balance.SHIP_INERTION;
            state = State.STAY;
            baseAnim = StarGame.textureManager.GetAnimation(this, State.STAY);
            flyNorthAnim = StarGame.textureManager.GetAnimation(this, State.FLY_NORTH);
            flyNorthOstAnim = StarGame.textureManager.GetAnimation(this, State.FLY_NORTH_OST);
            flyOstAnim = StarGame.textureManager.GetAnimation(this, State.FLY_OST);
            flySouthOstAnim = StarGame.textureManager.GetAnimation(this, State.FLY_SOUTH_OST);
            flySouthAnim = StarGame.textureManager.GetAnimation(this, State.FLY_SOUTH);
            flySouthWestAnim = StarGame.textureManager.GetAnimation(this, State.FLY_SOUTH_WEST);
            flyWestAnim = StarGame.textureManager.GetAnimation(this, State.FLY_WEST);
            flyNorthWestAnim = StarGame.textureManager.GetAnimation(this, State.FLY_NORTH_WEST);

            this.keyMapper = keyMapper;

            vint = new Animation(TextureManager.shipVint);
            screwAngle.growState = Range.GrowState.GROW_UP;
            anims = new List<Animation>();
            anims.Add(baseAnim);
            anims.Add(flyNorthAnim);
            anims.Add(flyNorthOstAnim);
            anims.Add(flyOstAnim);
            anims.Add(flySouthOstAnim);
            anims.Add(flySouthAnim);
            anims.Add(flySouthWestAnim);
            anims.Add(flyWestAnim);
            anims.Add(flyNorthWestAnim);

            inertia = new Vector2();

            lightWeapon = new WeaponSimple(this);
            chargeWeapon = new RocketLauncher(this);
            leftJet = MakeJet(new Vector2(8, 72));
            this.AddParticleEmitter(leftJet);
            rightJet = MakeJet(new Vector2(56, 72));
            this.AddParticleEmitter(rightJet);

            this.SetCollisionRadius(12);
            List<Vector2> polyPoints = new List<Vector2>();
            polyPoints.Add(new Vector2(8, 64));
            polyPoints.Add(new Vector2(28, 0));
            polyPoints.Add(new Vector2(52, 64));
            AddCollisionPolygon(polyPoints);
            this.isTilesExtractionDone = true;

            power.SetValue(Balance.SHIP_INIT_LITTLE_POWER);

            SetExplosion(new Explosion(pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));

            deathGear = TextureManager.deathGearAnim.MakeAnim();

            death_gear_rotation.growState = Range.GrowState.GROW_UP;
            death_gear_scale.growState = Range.GrowState.GROW_DOWN;
            death_gear_scale_speed.growState = Range.GrowState.GROW_UP;
        }

        public override void Update(GameTime gameTime)
        {
            lightWeapon.Update(gameTime);
            chargeWeapon.Update(gameTime);
                        
            screwAngle.Update(gameTime);

            //Update death gear
            death_gear_scale_speed.Update(gameTime);
            death_gear_scale.speedPro100Ms = death_gear_scale_speed;
            this.death_gear_rotation.Update(gameTime);
            this.death_gear_scale.Update(gameTime);

            if (!StarGame.console.IsActive() && !blockInput)
            {
                ReadKeyboardInput();
            }

            if (CanMoveTo(pos + GetSpeed(gameTime) + inertia))
            {
                pos += GetSpeed(gameTime) + inertia;
                UpdateInertia(gameTime); //it is important "UpdateInertia()" is before "checkBounds()"
            }

            CheckBounds();
            base.Update(gameTime);
            GetTimer().Update(gameTime);

            if (goUpAfterDeath && pos.Y > 500)
            {
                pos.Y -= Misc.GetOffsetPro100Ms(gameTime, 30);
            }
            else
            {
                goUpAfterDeath = false;
            }
        }

        public Vector2 GetSpeedForProjectiles()
        {
            return GetSpeed() + inertia;
        }

        public override void OnDeath()
        {
            base.OnDeath();

            AudioManager.PlaySound(AudioManager.death_of_player);
            AudioManager.PlaySound(AudioManager.death_of_player);
            AudioManager.PlaySound(AudioManager.death_of_player);
            AudioManager.PlaySound(AudioManager.death_of_player);
            AudioManager.PlaySound(AudioManager.death_of_player);
            AudioManager.PlaySound(AudioManager.death_of_player);
        }

        public void Vibro(float left, float right, int dauer)
        {
            if (Settings.IsVibration())
            {
                if (GamePad.SetVibration(playerIndex, left, right))
                {
                    StarGame.vibrationTimer.ScheduleAction(() =>
                    {
                        GamePad.SetVibration(playerIndex, 0f, 0f);
                    }, dauer);
                }
            }
        }

        public override Vector2 GetCenter()
        {
            return base.GetCenter() + new Vector2(-23, 0);
        }
        public override void Draw(Camera camera)
        {
            if (!Settings.dbgDrawPlayer)
            {
                return;
            }
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                //Draw death gear
                if (death_gear_scale > 0.1f)
                {
                    camera.Draw(deathGear.Image, GetCenter(), null, alphaClr,
                        death_gear_rotation, Misc.v96, new Vector2(death_gear_scale), SpriteEffects.None, 1);

                    camera.Draw(deathGear.Image, GetCenter(), null, alphaClr,
                        -death_gear_rotation - (float)((float)Math.PI/1.5), Misc.v96, new Vector2(death_gear_scale * 0.5f), SpriteEffects.None, 1);

                    camera.Draw(deathGear.Image, GetCenter(), null, alphaClr,
                        death_gear_rotation + (float)(2 * (float)Math.PI/1.5), Misc.v96, new Vector2(death_gear_scale * 0.75f), SpriteEffects.None, 1);
                }

                Animation anim = GetCurrentAnim();
                if (anim != null)
                    camera.Draw(anim, GetCenter(), _rotation, drawColor);

                foreach (ParticleEmitter emitter in particleEmitters)
                {
                }

                bool blockScrew = false;
                if (mouseDirection != Vector2.Zero && !mouseBug)
                {
                    if (mouseDirection.X < -0.5f || mouseDirection.X > 0.5f)
                    {
                        blockScrew = true;
                    }
                }

                if (state == State.STAY || state == State.FLY_SOUTH || state == State.FLY_NORTH)
                {
                    if (!blockScrew)
                    {
                        camera.Draw(vint, pos + new Vector2(1, 22), drawColor, _rotation + screwAngle, new Vector2(6f));
                        camera.Draw(vint, pos + new Vector2(58, 22), drawColor, _rotation - screwAngle, new Vector2(6f));
                    }
                }
            }
            DrawDbgInfo(camera);
        }

        private void ResetAnims(Animation except)
        {
            foreach (Animation a in anims)
            {
                if (a != except)
                {
                    a.Reset();
                }
            }
        }

        private void UpdateAnims(GameTime gameTime)
        {
            foreach (Animation a in anims)
            {
                a.Update(gameTime);
            }
        }

        protected override Animation GetCurrentAnim()
        {
            if (mouseBug)
            {
                return baseAnim;
            }
            if (mouseDirection != Vector2.Zero && !blockInput)
            {
                if (mouseDirection.X < -0.5f)
                {
                    return flyWestAnim;
                }
                else if (mouseDirection.X > 0.5f)
                {
                    return flyOstAnim;
                }
                else
                {
                    return baseAnim;
                }
            }
            switch (state) {
                case State.STAY: {
                        return baseAnim;
                    }
                case State.FLY_NORTH: {
                        return flyNorthAnim;

                    }
                case State.FLY_NORTH_OST: {
                        return flyNorthOstAnim;

                    }
                case State.FLY_OST: {
                        return flyOstAnim;

                    }
                case State.FLY_SOUTH_OST: {
                        return flySouthOstAnim;
                    }
                case State.FLY_SOUTH: {
                        return flySouthAnim;
                    }
                case State.FLY_SOUTH_WEST: {
                        return flySouthWestAnim;
                    }
                case State.FLY_WEST: {
                        return flyWestAnim;
                    }
                case State.FLY_NORTH_WEST: {
                        return flyNorthWestAnim;
                    }
                default:
                    throw new Exception("Default in getCurrentAnim() in class Ship. State " + state);
            }
        }

        private void SetState(State newState) {
            if (state != newState) {
                state = newState;
                AdjustJetsOnState();
            }
        }

        public Vector2 GetSpeed(GameTime gameTime)
        {
            float moveOffset = GetMoveOffsetForTime(gameTime);
            switch (state)
            {
                case State.STAY:
                    {
                        speed = new Vector2();
                        break;
                    }

                case State.FLY_NORTH:
                    {
                        speed = new Vector2(0, -moveOffset);
                        break;
                    }

                case State.FLY_NORTH_OST:
                    {
                        speed = new Vector2(moveOffset, -moveOffset);
                        break;
                    }

                case State.FLY_OST:
                    {
                        speed = new Vector2(moveOffset, 0);
                        break;
                    }

                case State.FLY_SOUTH_OST:
                    {
                        speed = new Vector2(moveOffset, moveOffset);
                        break;
                    }

                case State.FLY_SOUTH:
                    {
                        speed = new Vector2(0, moveOffset);
                        break;
                    }

                case State.FLY_SOUTH_WEST:
                    {
                        speed = new Vector2(-moveOffset, moveOffset);
                        break;
                    }

                case State.FLY_WEST:
                    {
                        speed = new Vector2(-moveOffset, 0);
                        break;
                    }

                case State.FLY_NORTH_WEST:
                    {
                        speed = new Vector2(-moveOffset, -moveOffset);
                        break;
                    }

                default:
                    throw new Exception("Default in getSpeed() in class Ship. State " + state);
            }

            if (mouseDirection != Vector2.Zero && !blockInput)
            {
                speed = new Vector2(mouseDirection.X * moveOffset, mouseDirection.Y * moveOffset);
            }

            return speed;
        }

        private void UpdateInertia(GameTime gameTime)
        {
            if (lastInertiaUpdateTime == 0)
            {
                lastInertiaUpdateTime = (int)gameTime.TotalGameTime.TotalMilliseconds;
            }
            if (gameTime.TotalGameTime.TotalMilliseconds - lastInertiaUpdateTime > INERTIA_UPDATE_RATE)
            {
                lastInertiaUpdateTime = (int)gameTime.TotalGameTime.TotalMilliseconds;
                Vector2 speedNoScale = GetSpeed(gameTime) / GetMoveOffsetForTime(gameTime);
                inertia += speedNoScale;
                if (inertia.X > MAX_INERTIA)
                {
                    inertia.X = MAX_INERTIA;
                }
                else if (inertia.X < -MAX_INERTIA)
                {
                    inertia.X = -MAX_INERTIA;
                }
                if (inertia.Y > MAX_INERTIA)
                {
                    inertia.Y = MAX_INERTIA;
                }
                else if (inertia.Y < -MAX_INERTIA)
                {
                    inertia.Y = -MAX_INERTIA;
                }
                Misc.bg_inertia = -(int)inertia.Y;
            }
        }

        public override void OnCollision(GameObject go)
        {
            int oldHP = hp;

            if (go == this)
            {
                return;
            }

            if (go is Bonus)
            {
                Bonus b = ((Bonus)go);
                if (b.bonusType == Bonus.BonusType.HP)
                {
                    if (this.hp < this.max_hp)
                    {
                        this.hp += this.max_hp;
                        if (this.hp > this.max_hp)
                        {
                            this.hp = this.max_hp;
                        }
                    }
                    else
                    {
                        score += Balance.SHIP_HP_SCORE_ERSATZ;
                    }
                }
            }
            if (!Immortal)
            {
                if (go is SkyShip || go is FloatingPlatform
                    || go is Wall || go is SimpleWall
                    || go is Press || go is ChainEnemyTile
                    || go is Asterix || go is Sevivon)
                {
                    if (this.hp > this.max_hp / 2)
                    {
                        deathByWall = true;
                    }
                    this.hp = 0;
                }
                if (go is Enemy)
                {
                    Enemy enemy = (Enemy)go;
                    if (enemy.hp > 0)
                    {
                        hp -= enemy.collisionDamage;
                        if (hp > 0)
                        {
                            BlinkForDamaged(3);
                            AudioManager.PlaySound(AudioManager.ship_dmg);
                            AudioManager.PlaySound(AudioManager.ship_dmg);
                            AudioManager.PlaySound(AudioManager.ship_dmg);
                            AudioManager.PlaySound(AudioManager.ship_dmg);
                        }
                    }
                }
                if (go is EnemyProjectile)
                {
                    EnemyProjectile ep = (EnemyProjectile)go;
                    hp -= ((EnemyProjectile)go).Damage;
                    if (hp > 0)
                    {
                        BlinkForDamaged(3);
                        AudioManager.PlaySound(AudioManager.ship_dmg);
                        AudioManager.PlaySound(AudioManager.ship_dmg);
                        AudioManager.PlaySound(AudioManager.ship_dmg);
                        AudioManager.PlaySound(AudioManager.ship_dmg);
                    }
                }
                if (go is RandomCircleFireEnemy)
                {
                    RandomCircleFireEnemy rcfe = (RandomCircleFireEnemy)go;
                    if (rcfe.hp > 0)
                    {
                        hp = 0;
                    }
                }
            }
            if (hp < oldHP)
            {
                StarGame.GetLevel().isBonusHpUnboxed = false;
            }
        }
        
        private Buttons GetRealKey(VirtualKeys virtualKey)
        {
            return keyMapper.GetRealButton(virtualKey);
        }
        private void Aim()
        {
            if (lightWeapon.CanAim())
            {
                lightWeapon.Aim();
            }
            if (leftOption != null && leftOption.weapon.CanAim())
            {
                leftOption.weapon.Aim();
            }
            if (rightOption != null && rightOption.weapon.CanAim())
            {
                rightOption.weapon.Aim();
            }
        }

        private void ReadKeyboardInput()
        {
            mouseDirection = Vector2.Zero;

            GamePadState state = GamePad.GetState(playerIndex);
            Misc.OnButtonDown(Buttons.RightShoulder);
            Misc.OnButtonDown(Buttons.LeftShoulder);

            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_FIRE)) && !Level.kostylDialogUpdatedInLevel)
            {
                Aim();
            }

            bool userMouseTrigger = false;
#if WINDOWS
            userMouseTrigger = (Mouse.GetState().RightButton == ButtonState.Pressed);
#endif
            if (
                GamePad.GetState(playerIndex).Triggers.Left > Misc.DEADZONE
                ||
                    GamePad.GetState(playerIndex).Triggers.Right > Misc.DEADZONE
                ||
                Keyboard.GetState().IsKeyDown(Keys.LeftControl)
                || Keyboard.GetState().IsKeyDown(Keys.X)
                || userMouseTrigger
                )
            {
                chargeWeapon.StartGatheringPower();
            }
            else
            {
                chargeWeapon.FreePower();

            }

            SetState(State.STAY);
            ReadKeyboardInputFromPC();
            ReadMouseInputFromPC();


            #region Step8. Фсе возможные комбимнации нажатия клавиш УЖАСНЫ. CRAAAAAAZY BIG STYFF!!!!
            if (GamePad.GetState(playerIndex).ThumbSticks.Left.Y > Misc.DEADZONE)
            {
                if (GamePad.GetState(playerIndex).ThumbSticks.Left.X > Misc.DEADZONE)
                {
                    SetState(State.FLY_NORTH_OST);
                }
                else if (GamePad.GetState(playerIndex).ThumbSticks.Left.X < -Misc.DEADZONE)
                {
                    SetState(State.FLY_NORTH_WEST);
                }
                else
                {
                    SetState(State.FLY_NORTH);
                }
            }
            else if (GamePad.GetState(playerIndex).ThumbSticks.Left.Y < -Misc.DEADZONE)
            {
                if (GamePad.GetState(playerIndex).ThumbSticks.Left.X > Misc.DEADZONE)
                {
                    SetState(State.FLY_SOUTH_OST);
                }
                else if (GamePad.GetState(playerIndex).ThumbSticks.Left.X < -Misc.DEADZONE)
                {
                    SetState(State.FLY_SOUTH_WEST);
                }
                else
                {
                    SetState(State.FLY_SOUTH);
                }
            }
            else if (GamePad.GetState(playerIndex).ThumbSticks.Left.X < -Misc.DEADZONE)
            {
                SetState(State.FLY_WEST);
            }
            else if (GamePad.GetState(playerIndex).ThumbSticks.Left.X > Misc.DEADZONE)
            {
                SetState(State.FLY_OST);
            }

            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonUp(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_NORTH);
                return;
            }
            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonUp(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_NORTH);
                return;
            }
            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonUp(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_NORTH_OST);
                return;
            }
            if (state.IsButtonUp(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonUp(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_OST);
                return;
            }
            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonDown(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_OST);
                return;
            }
            if (state.IsButtonUp(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonDown(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_SOUTH_OST);
                return;
            }
            if (state.IsButtonUp(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_RIGHT)) 
                && state.IsButtonDown(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_SOUTH);
                return;
            }
            if (state.IsButtonUp(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonDown(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_SOUTH);
                return;
            }
            if (state.IsButtonUp(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_RIGHT)) 
                && state.IsButtonDown(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_SOUTH_WEST);
                return;
            }
            if (state.IsButtonUp(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_RIGHT)) 
                && state.IsButtonUp(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_WEST);
                return;
            }
            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonDown(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_WEST);
                return;
            }
            if (state.IsButtonDown(GetRealKey(VirtualKeys.VK_UP)) && state.IsButtonUp(GetRealKey(VirtualKeys.VK_RIGHT))
                && state.IsButtonUp(GetRealKey(VirtualKeys.VK_DOWN)) && state.IsButtonDown(GetRealKey(VirtualKeys.VK_LEFT)))
            {
                SetState(State.FLY_NORTH_WEST);
            }
        }
            #endregion

        public override bool IsTrash()
        {
            return (this.hp < 1);
        }

        public void BlinkForDeath(int times)
        {
            Immortal = true;
            for (int i = 0; i < times; i++)
            {
                GetTimer().ScheduleAction(() =>
                {
                    drawColor = blinkColor;
                }, 216 * i, false, times);
                GetTimer().ScheduleAction(() =>
                {
                    drawColor = Color.White;
                }, 216 * i + 216 / 2, false, times);
            }
            GetTimer().ScheduleAction(() =>
            {
                Immortal = false;
            }, 216 * times + 216 / 2);

            Vibro(0.7f, 0.7f, 600);
            this.death_gear_scale_speed.SetValue(0);
            this.death_gear_scale.SetValue(this.death_gear_scale.GetMax());
        }

        public void BlinkForDamaged(int times)
        {
            Immortal = true;
            for (int i = 0; i < times; i++)
            {
                GetTimer().ScheduleAction(() =>
                {
                    drawColor = blinkColor;
                }, 216 * i, false, times);
                GetTimer().ScheduleAction(() =>
                {
                    drawColor = Color.White;
                }, 216 * i + 216 / 2, false, times);
            }
            GetTimer().ScheduleAction(() =>
            {
                Immortal = false;
            }, 216 * times + 216 / 2);

            Vibro(0.5f, 0.5f, 300);
        }

        //Interface of ship methodes follow from here
        #region Interface for Level
        public int GetHp()
        {
            return hp;
        }
        public int GetAv()
        {
            return hp;
        }

        public int GetScore()
        {
            return score;
        }

        public LightWeapon GetWeapon()
        {
            return lightWeapon;
        }

        public int GetAmmo()
        {
            return lightWeapon.GetAmmo();
        }

        public int GetMaxPower()
        {
            return chargeWeapon.GetMaxPower();
        }

        public int GetPower()
        {
            return chargeWeapon.GetPower();
        }

        public void AddHp(int extraHp)
        {
            hp += extraHp;
            if (hp > max_hp)
            {
                hp = max_hp;
            }
        }

        public void AddAmmo(int extraAmmo)
        {
            this.lightWeapon.SetAmmo(this.lightWeapon.GetAmmo() + extraAmmo);
        }
        #endregion

        #region Jets and smoke
        private void AdjustJetsOnState() {
            AdjustJetOnState(leftJet);
            AdjustJetOnState(rightJet);
        }

        private void AdjustJetOnState(ParticleEmitter jet) {
            switch (state) {
                case State.STAY: 
                    {
                        break;
                    }
                case State.FLY_NORTH:
                    {
                        break;
                    }
                case State.FLY_NORTH_OST:
                    {
                        break;
                    }
                case State.FLY_OST:
                    {
                        break;
                    }
                case State.FLY_SOUTH_OST:
                    {
                        break;
                    }
                case State.FLY_SOUTH:
                    {
                        break;
                    }
                case State.FLY_SOUTH_WEST:
                    {
                        break;
                    }
                case State.FLY_WEST:
                    {
                        break;
                    }
                case State.FLY_NORTH_WEST:
                    {
                        break;
                    }
                default: throw new Exception("Default case in switch of methode AdjustJetOnState() in class Ship. State " + state);
            }
        }
        private ParticleEmitter MakeJet(Vector2 mountPoint)
        {
            ParticleEmitter jet;
            jet = new ParticleEmitter(StarGame.textureManager.jetSmokeParticle, pos, new Vector2(0, 30));
            jet.SetMountOffset(mountPoint);
            jet.SetMaxParticles(7);
            jet.SetParticleEmittionFreq(100);
            jet.SetScaleVariation(0.2f);
            jet.SetMaxMoveLength(16);
            jet.SetMinDrawDistance(0);
            return jet;
        }
        #endregion

        public override void DrawDbgInfo(Camera camera)
        {
            Color beforeChange = Misc.dbgDrawColor;
            Misc.dbgDrawColor = Color.Blue;
            base.DrawDbgInfo(camera);
            Misc.dbgDrawColor = beforeChange;
        }

        /// <summary>
        /// this is not rot cool, but: in 2 player mode you must not go too far away 
        /// from other player. else (scrolling up/down)you will kill your comrade with bullets directly.
        /// Please, make sure this problem can not accure if player moves left or right(change state to "wall").
        /// </summary>
        /// <param name="dest"></param>
        /// <returns></returns>
        private bool CanMoveTo(Vector2 dest)
        {
            if (StarGame.playerMode == StarGame.PlayerMode.TWO_PLAYERS)
            {
                Ship anotherShip = Level.GetAnotherShip(this);
                if (anotherShip.hp > 0 && Math.Abs(dest.X - anotherShip.pos.X) > (Misc.screenWidth -this.bounds.Width))
                {
                    return false;
                }
            }
            return true;
        }

        public List<Option> GetOptions()
        {
            List<Option> result = new List<Option>();
            if (leftOption != null)
            {
                result.Add(leftOption);
            }
            if (rightOption != null)
            {
                result.Add(rightOption);
            }
            return result;
        }

        protected override void CheckBoundsY()
        {
            if (goUpAfterDeath)
            {
                //pass. dont correct pos, etc
            }
            else
            {
                base.CheckBoundsY();
            }
        }

        private void ReadMouseInputFromPC()
        {
            mouseBug = false;
#if WINDOWS
            MouseState mstate = Mouse.GetState();
            //NB: mouse events are worked with the same way as keyboard events.
            if (mstate.LeftButton == ButtonState.Pressed && lightWeapon.CanAim() && !Level.kostylDialogUpdatedInLevel )
            {
                lightWeapon.Aim();
            }

            Vector2 mousePoint = new Vector2();
            mousePoint.X = Mouse.GetState().X;
            mousePoint.Y = Mouse.GetState().Y;

            if (Vector2.Distance(mousePoint, GetCenter()) < 8)
            {
                return;
            }

            //XNA BUG: It sets mouse to the middle of the window every time mouse moves outside 
            //So this code does not run after app was set to pause and resumed.
            if (StarGame.mouseDelayTime <= 0)
            {
                return;
            }

            if (Vector2.Distance(mousePoint, GetCenter()) < 48)
            {
                mouseBug = true;
            }

            Vector2 mouseToShip = mousePoint - GetCenter();
            mouseDirection = mouseToShip;
            mouseDirection.Normalize();
#endif
        }

        private void ReadKeyboardInputFromPC()
        {
            #region Step1. Считываем нажатия клавиш

            KeyboardState kState = Keyboard.GetState();
            if ( kState.IsKeyDown(Keys.Z) 
                || kState.IsKeyDown(Keys.Space)
                || Keyboard.GetState().IsKeyDown(Keys.Y)
                )
            {
                if (lightWeapon.CanAim() && !Level.kostylDialogUpdatedInLevel)
                {
                    lightWeapon.Aim();
                }
                if (leftOption != null && leftOption.weapon.CanAim())
                {
                    leftOption.weapon.Aim();
                }
                if (rightOption != null && rightOption.weapon.CanAim())
                {
                    rightOption.weapon.Aim();
                }
            }
            #endregion
            #region Step8. Фсе возможные комбимнации нажатия клавиш УЖАСНЫ. CRAAAAAAZY BIG STYFF!!!!
            if (
               kState.IsKeyUp(Keys.Up)
               && kState.IsKeyUp(Keys.Right)
               && kState.IsKeyUp(Keys.Down)
               && kState.IsKeyUp(Keys.Left)
               )
            {
                //***************************************all keys up**********************
                SetState(State.STAY);
            }
            else if(
               kState.IsKeyDown(Keys.Up)
               && kState.IsKeyDown(Keys.Right)
               && kState.IsKeyDown(Keys.Down)
               && kState.IsKeyDown(Keys.Left)
               )
            {
                //***************************************key group: all up down left right keys presssed***********
                //resolution: stay
                SetState(State.STAY);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyUp(Keys.Left)   
            )
            {
                //resolution: stay
                SetState(State.STAY);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                //resolution: stay
                SetState(State.STAY);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyUp(Keys.Left)
            )
            {
                SetState(State.FLY_NORTH);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                SetState(State.FLY_NORTH);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyUp(Keys.Left)
            )
            {
                SetState(State.FLY_NORTH_OST);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyUp(Keys.Left)
            )
            {
                SetState(State.FLY_OST);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyUp(Keys.Left)
            )
            {
                SetState(State.FLY_OST);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyUp(Keys.Left)
            )
            {
                SetState(State.FLY_SOUTH_OST);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyUp(Keys.Left)
            )
            {
                SetState(State.FLY_SOUTH);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyDown(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                SetState(State.FLY_SOUTH);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                SetState(State.FLY_SOUTH_WEST);
            }
            else if (kState.IsKeyUp(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                SetState(State.FLY_WEST);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyDown(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                SetState(State.FLY_WEST);
            }
            else if (kState.IsKeyDown(Keys.Up)
            && kState.IsKeyUp(Keys.Right)
            && kState.IsKeyUp(Keys.Down)
            && kState.IsKeyDown(Keys.Left)
            )
            {
                SetState(State.FLY_NORTH_WEST);
            }
            else
            {
                //should never happen
                throw new Exception("This can not be true. 16 Key states -> 9 ship states. Something wrong, sry((( ");
            }

            //WASD keys: no movement key pressed or opposite keys pressed keep the state from the arrow keys
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                SetState(State.FLY_NORTH);
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                SetState(State.FLY_NORTH);
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                SetState(State.FLY_NORTH_OST);
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                SetState(State.FLY_OST);
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                SetState(State.FLY_OST);
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                SetState(State.FLY_SOUTH_OST);
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyUp(Keys.A))
            {
                SetState(State.FLY_SOUTH);
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyDown(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                SetState(State.FLY_SOUTH);
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                SetState(State.FLY_SOUTH_WEST);
                return;
            }
            if (kState.IsKeyUp(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                SetState(State.FLY_WEST);
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyDown(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                SetState(State.FLY_WEST);
                return;
            }
            if (kState.IsKeyDown(Keys.W) && kState.IsKeyUp(Keys.D)
                && kState.IsKeyUp(Keys.S) && kState.IsKeyDown(Keys.A))
            {
                SetState(State.FLY_NORTH_WEST);
                return;
            }
            //should never happen
            throw new Exception("This can not be true. 16 Key states -> 9 ship states. Something wrong, sry((( ");
        }
            #endregion

        public override void DrawShadow(Camera camera)
        {
            if (baseAnim != null && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                camera.Draw(this.GetCurrentAnim().Image, this.GetCenter() + shadowOffset, null, shadowColor, _rotation, new Vector2(baseAnim.Image.Width / 2, baseAnim.Image.Height / 2), shadowScale, SpriteEffects.None, 1);
            }
        }
    }
}
