/*
 * Runs a large boss enemy that scrolls down with the background until its Y reaches a barrier,
 * then holds still and animates. While it holds, it shows swinging hands with mandibles, bobbing
 * and blinking eyes, spinning gears and two mirrored sets of jointed legs, all drawn around the
 * base sprite. Two ClockCannons ride on it: they are re-placed relative to its position each frame
 * and copy its tint. A one-shot timer action later raises the barrier so it scrolls on, and
 * IsTrash retires it after its death animation ends or once it has scrolled far enough. On death
 * it spawns explosions, staggered sounds and power bonuses.
 */
using Microsoft.Xna.Framework;


namespace StarAttack
{
    /// <summary>
    /// Большой краб вне любых намеков на реализм.
    /// </summary>
    public class Cancer : Enemy
    {
        /// <summary>
        /// Центр по Х беру, отрисовка через центр.
        /// Центр по Y беру, отрисовка через центр.
        /// </summary>
        public Cancer(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, 256, 192), Balance.CANCER_HP, Balance.CANCER_COLLISION_DAMAGE)
        {
            // Each part gets its own Animation here, and Draw uses these fields with no null
            // checks, so each one must be set before the first Draw.
            baseAnim = TextureManager.lvl4_cancer_panzer.MakeAnim();
            deathAnim = TextureManager.voidDeathAnim.MakeAnim();
            eyeAnim = TextureManager.lvl4_cancer_eye.MakeAnim();
            eyeLightAnim = TextureManager.lvl4_cancer_eye_light.MakeAnim();
            eyeLightOreolAnim = TextureManager.lvl4_cancer_eye_light_oreol.MakeAnim();
            handBaseAnim = TextureManager.lvl4_cancer_hand_base.MakeAnim();
            mandibulaAnim = TextureManager.lvl4_cancer_mandibula.MakeAnim();
            gear32 = TextureManager.asterix32.MakeAnim();
            gear64 = TextureManager.asterix64.MakeAnim();
            joinAnim = TextureManager.lvl4_cancer_join_anim.MakeAnim();
            joinLittleAnim = TextureManager.lvl4_cancer_join_little_anim.MakeAnim();
            legUpAnim = TextureManager.lvl4_cancer_leg_up_anim.MakeAnim();
            legDownAnim = TextureManager.lvl4_cancer_leg_down_anim.MakeAnim();

            // Both cannons are built the same way and differ only in the offsets Update gives
            // them; they start at the crab's pos and are moved to their slots on the first Update.
            cannon = new ClockCannon(pos
                            , TextureManager.asterix128
                            , TextureManager.lvl4_cancer_cannon
                            , new Vector2(0, 0)
                            , Vector2.Zero
                            , 96
                            , Balance.CAVE_CANNON_HP
                            );
            cannon.projDmg = Balance.CAVE_CANNON_PROJECTILE_DAMAGE;
            cannon.projSpeed = Balance.CAVE_CANNON_PROJECTILE_SPEED;
            cannon.headCost = Balance.CAVE_CANNON_POINTS;
            cannon.muzzleWidthDiv2 = 48;
            cannon.shoot_sound = AudioManager.cannon_shoot;
            // Clear drops whatever the cannon's timer already holds, so the repeating Aim at
            // CAVE_CANNON_AIM_RATE is the only action driving its fire.
            cannon.GetTimer().Clear();
            cannon.GetTimer().ScheduleAction(cannon.Aim, Balance.CAVE_CANNON_AIM_RATE, true);
            // Projectiles are 32 by 32 with a collision radius of 16, half the sprite size, and
            // use the non-rotating green cannon bullet.
            cannon.projSize = new Microsoft.Xna.Framework.Rectangle(0, 0, 32, 32);
            cannon.projAnim = TextureManager.bullet_cannon_32[TextureManager.BULLET_GREEN].MakeAnim();
            cannon.projIsRotating = false;
            cannon.projRadius = 16;
            cannon.projColor = Color.White;
            cannon.onGround = false;


            // Same setup as cannon above; keep the two blocks in step when tuning either one.
            cannon1 = new ClockCannon(pos
                                    , TextureManager.asterix128
                                    , TextureManager.lvl4_cancer_cannon
                                    , new Vector2(0, 0)
                                    , Vector2.Zero
                                    , 96
                                    , Balance.CAVE_CANNON_HP
                                    );
            cannon1.projDmg = Balance.CAVE_CANNON_PROJECTILE_DAMAGE;
            cannon1.projSpeed = Balance.CAVE_CANNON_PROJECTILE_SPEED;
            cannon1.headCost = Balance.CAVE_CANNON_POINTS;
            cannon1.muzzleWidthDiv2 = 48;
            cannon1.shoot_sound = AudioManager.cannon_shoot;
            cannon1.GetTimer().Clear();
            cannon1.GetTimer().ScheduleAction(cannon1.Aim, Balance.CAVE_CANNON_AIM_RATE, true);
            cannon1.projSize = new Microsoft.Xna.Framework.Rectangle(0, 0, 32, 32);
            cannon1.projAnim = TextureManager.bullet_cannon_32[TextureManager.BULLET_GREEN].MakeAnim();
            cannon1.projIsRotating = false;
            cannon1.projRadius = 16;
            cannon1.projColor = Color.White;
            cannon1.onGround = false;

            // Collision is a circle of radius 96, even though the sprite rectangle is 256 by 192.
            SetCollisionRadius(96);
            // Fires once after 13000 ms of this enemy's own timer, which advances only while it is
            // alive. Raising yBarrier far past any reachable Y sends Update back into the scroll
            // branch, so the crab moves down again until IsScrolledDown removes it.
            GetTimer().ScheduleAction(() => { yBarrier = 100500; }, 13000);//barrier again
            // Repeats every 500 ms, and the oreol sprites are drawn only while eyesLight is false,
            // so one full blink cycle takes 1000 ms.
            GetTimer().ScheduleAction(() => { eyesLight = !eyesLight; }, 500, true);//eyes lights again
        }

        /// <summary>
        /// Per its note this is 0.2 radians per 100 ms, about 2 radians a second of gear spin,
        /// applied only while the crab is held at the barrier.
        /// </summary>
        private float ASTERIX_ROTATION_SPEED = 0.2f;//in RADIANS in 100 milisec!

        /// <summary>
        /// While pos.Y is below this value the crab only scrolls. Once pos.Y reaches 200 it stops
        /// and animates, until the constructor's timer action raises the value.
        /// </summary>
        private float yBarrier = 200; //below barrier doing nothing, just moving
        /// <summary>
        /// Its value is used as a float that drives the hand swing (pulser / 16), the hand gear
        /// spin (pulser / 4) and the eye bob (plus or minus pulser px). It updates on every frame,
        /// whichever side of the barrier the crab is on.
        /// </summary>
        Pulser pulser = new Pulser(0, -MathHelper.Pi, MathHelper.Pi, 0.8f);//in milisecs

        public override void Update(GameTime gameTime)
        {
            // base.Update runs before the DEAD check; once DEAD, nothing below runs, so this
            // enemy's timer, animations and cannons all stop.
            base.Update(gameTime);
            if (state == State.DEAD) return;
            GetTimer().Update(gameTime);

            // In the scroll phase the gear and leg angles are not advanced, so the legs and bone
            // gears stay frozen while the crab scrolls in or out.
            if (pos.Y < yBarrier)
                ScrollDownAsBg(gameTime);
            else
            {
                asterixRotation += Misc.GetOffsetPro100Ms(gameTime, ASTERIX_ROTATION_SPEED);
                upperLegAngle.Update(gameTime);
                lowerLegAngle.Update(gameTime);
                downLegAngle.Update(gameTime);
            }
            pulser.Update(gameTime);
            // Each cannon is updated first and then snapped to its slot at pos+(0,32) or
            // pos+(128,32), so a cannon's own Update sees the position set on the previous frame.
            cannon.Update(gameTime);
            //скачем по направлялкам запретным, не вылезая!
            cannon.pos = pos + new Vector2(0, 32);
            cannon1.Update(gameTime);
            cannon1.pos = pos + new Vector2(128, 32);

            // Copying drawColor keeps both cannons tinted the same as the body, whatever color the
            // base logic sets.
            cannon.drawColor = cannon1.drawColor = drawColor;
        }

        public override void Draw(Camera camera)
        {
            // Hands, bone gears, mandibles, eyes and hand gears are issued before base.Draw, and
            // legs and cannons after it, so in call order the body sits between those two groups.
            // The ONLYPOLY debug mode skips all of these parts.
            if (state == State.BASE)
            {
                // Each hand pivots at origin (16, 64), placed at center plus (-96,-64) or
                // (96,-64), with angle _rotation minus or plus PiOver4, plus or minus pulser/16.
                // GetLeftHand and GetRightHand repeat these exact angles to find the hand tips, so
                // a change here must be made there too.
                if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                {
                    //front hands first
                    // real center and rotate center have offset!
                    //left hand
                    camera.Draw(handBaseAnim, GetCenter() + new Vector2(-96, -64) //real center with offset too
                            , drawColor
                            , _rotation - MathHelper.PiOver4 + pulser / 16
                            , new Vector2(16, 64)); //center relative to position, includes offset

                    //right hand
                    camera.Draw(handBaseAnim, GetCenter() + new Vector2(96, -64)
                            , drawColor
                            , _rotation + MathHelper.PiOver4 - pulser / 16
                            , new Vector2(16, 64));
                    ///////bone gears///////////////
                    camera.Draw(gear64, GetCenter() + new Vector2(-96,-64), drawColor, _rotation - asterixRotation / 2, Misc.v32);
                    // Bone gears sit on the hand pivots and turn at half asterixRotation, the left
                    // one backward and the right one forward.
                    camera.Draw(gear64, GetCenter() + new Vector2(96, -64), drawColor, _rotation + asterixRotation / 2, Misc.v32);

                    ///////mandibula////////////////////
                    //left left hands
                    camera.Draw(mandibulaAnim, GetLeftHand()
                            , drawColor
                            , -pulser / 16
                            , new Vector2(0, 92)
                            , Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally);
                    //left right hands
                    camera.Draw(mandibulaAnim, GetLeftHand()
                            , drawColor
                            , pulser / 16
                            , new Vector2(58, 92));
                    //right left hands
                    camera.Draw(mandibulaAnim, GetRightHand()
                            , drawColor
                            , pulser / 16
                            , new Vector2(58, 92));
                    //right right hands
                    camera.Draw(mandibulaAnim, GetRightHand()
                            , drawColor
                            , -pulser / 16
                            , new Vector2(0, 92)
                            , Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally);

                    /////////eyes///////////////
                    //left eye
                    camera.Draw(eyeAnim,
                        GetCenter() + new Vector2(-48, -80 + pulser),
                        drawColor,
                        _rotation - 0.09817477f, new Vector2(32, 96));
                    //right eye
                    camera.Draw(eyeAnim
                        , GetCenter() + new Vector2(48, -80 - pulser)
                        , drawColor
                        , _rotation + 0.09817477f, new Vector2(32, 96));

                    // The eyes bob in opposite directions, the left at y -80+pulser and the right
                    // at -80-pulser. The oreols follow the same offsets plus (-4,-50) or (4,-50)
                    // and appear only in the off half of the eyesLight blink.
                    if (!eyesLight)
                    {
                        //left eye
                        camera.Draw(eyeLightOreolAnim, GetCenter() + new Vector2(-48, -80 + pulser) + new Vector2(-4, -50), drawColor, 0);
                        //right eye
                        camera.Draw(eyeLightOreolAnim, GetCenter() + new Vector2(48, -80 - pulser) + new Vector2(4, -50), drawColor, 0);
                    }

                    ///////gears on hands/////////
                    camera.Draw(gear32, GetLeftHand(), drawColor, pulser / 4, Misc.v16);
                    // These 32 px gears and the mandible pairs above are placed at the hand tips
                    // from GetLeftHand and GetRightHand. Each pair mirrors one sprite with
                    // FlipHorizontally and uses opposite pulser/16 angles, so the claws open and
                    // close together.
                    camera.Draw(gear32, GetRightHand(), drawColor, pulser / 4, Misc.v16);
                }
            }

            // base.Draw runs in every state, while the crab's own parts are drawn only in BASE.
            base.Draw(camera);
            if (state == State.BASE && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // The legs and both cannons are drawn after the body sprite.
                DrawLegs(camera);

                cannon.Draw(camera);
                cannon1.Draw(camera);
            }
        }

        // nice real formulae
        private Vector2 GetLeftHand()
        {
            // MakeTentakle with length 64 gives the tip of a 64 px arm from the hand pivot at the
            // same angle Draw uses. For example, with _rotation 0 and pulser 0 the left angle is
            // -PiOver4.
            return GetCenter() + new Vector2(-96, -64) + Geom2DHelper.MakeTentakle(_rotation - MathHelper.PiOver4 + pulser / 16, 64);
        }

        private Vector2 GetRightHand()
        {
            return GetCenter() + new Vector2(96, -64) + Geom2DHelper.MakeTentakle(_rotation + MathHelper.PiOver4 - pulser / 16, 64);
        }

        #region legs

        /// <summary>
        /// Per its note this is radians per 100 ms. It is static so the instance field initializers
        /// of the leg Pulsers below can read it.
        /// </summary>
        private static float LEGS_ROTATION_SPEED = 0.12f;//rad per 100m;
        /// <summary>
        /// The three leg angles advance only while the crab holds at the barrier, and downLegAngle
        /// runs at half the speed of the others.
        /// </summary>
        private Pulser upperLegAngle = new Pulser(MathHelper.PiOver2, MathHelper.PiOver2, MathHelper.Pi*0.75f, LEGS_ROTATION_SPEED);
        private Pulser lowerLegAngle = new Pulser(MathHelper.PiOver2, MathHelper.PiOver4, MathHelper.PiOver2, LEGS_ROTATION_SPEED);
        private Pulser downLegAngle = new Pulser(0, 0 - MathHelper.PiOver4 / 2, 0, LEGS_ROTATION_SPEED/2);

        //RELATIVE POSITION(px)
        private static readonly float upperLegsOffset = 16;
        /// <summary>
        /// These offsets are relative to pos, not the center. With upperLegsOffset 16 they give
        /// left upper (0,112), right upper (264,112), left lower (32,162) and right lower
        /// (224,164), mirrored across the 256-wide body.
        /// </summary>
        private Vector2 leftUpperJoinOffset = new Vector2(-16 + upperLegsOffset, 112);
        private Vector2 rightUpperJoinOffset = new Vector2(256 - upperLegsOffset + 24, 112);
        private Vector2 leftLowerJoinOffset = new Vector2(0 + upperLegsOffset * 2, 162);
        private Vector2 rightLowerJoinOffset = new Vector2(256 - upperLegsOffset * 2, 164);


        private Animation legUpAnim;
        private Animation legDownAnim;

        private Animation joinAnim;
        private Animation joinLittleAnim;
        /// <summary>
        /// One shared spin angle drives the bone gears at half rate, the leg joins at full rate and
        /// the little joins at double rate.
        /// </summary>
        private float asterixRotation;

        /// <summary>
        /// Draws a back set of lower legs first, shifted by (0,-96) and spread 24 px outward, then
        /// the front set at the raw offsets. Within each set, segments are issued before the join
        /// sprites, so the joins come after the pivots they cover. The right side always uses
        /// negated angles, which mirrors the left.
        /// </summary>
        private void DrawLegs(Camera camera)
        {
            Vector2 upLegPos = new Vector2(0, -96); //смещение по у, т.к. звезда -- это центр вращения, а не 0-вая координата рисовального прямоугольника
            Vector2 LX = new Vector2(24, 0); //смещение по Х для сладостной симметрии
                                             //нижний
            camera.Draw(legUpAnim.Image,
                -LX + upLegPos + pos + leftLowerJoinOffset,
                lowerLegAngle, new Vector2(8, 0), drawColor);
            // These calls pass arguments as image, position, rotation, origin, color, an order
            // different from the hand calls in Draw, which pass color before rotation.
            camera.Draw(legUpAnim.Image,
                LX + upLegPos + pos + rightLowerJoinOffset,
                -lowerLegAngle, new Vector2(8, 0), drawColor);
            //нижний подхвост
            camera.Draw(legDownAnim,
                -LX + upLegPos + pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle(lowerLegAngle, 48, MathHelper.PiOver2),
                -MathHelper.PiOver4 - downLegAngle,
                new Vector2(8), drawColor);
            // A sub-leg hangs from the point 48 px along its parent leg, given by
            // MakeTentakle(angle, 48, PiOver2). It is tilted by PiOver4 plus downLegAngle, with
            // the sign mirrored per side.
            camera.Draw(legDownAnim,
                LX + upLegPos + pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-lowerLegAngle, 48, MathHelper.PiOver2),
                MathHelper.PiOver4 + downLegAngle,
                new Vector2(8), drawColor);
            //нижние джоины
            camera.Draw(joinAnim.Image, -LX + upLegPos + pos + leftLowerJoinOffset, asterixRotation, new Vector2(16), drawColor);
            // Joins spin with asterixRotation, in opposite directions on each side, around origin
            // (16,16).
            camera.Draw(joinAnim.Image, LX + upLegPos + pos + rightLowerJoinOffset, -asterixRotation, new Vector2(16), drawColor);
            //нижние джоины подхвостов
            camera.Draw(joinLittleAnim.Image, -LX + upLegPos + pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle(lowerLegAngle, 48, MathHelper.PiOver2)
                , -asterixRotation * 2
                , new Vector2(12)
                , drawColor);
            // Little joins use origin (12,12), cover the tops of the sub-legs and spin at twice
            // asterixRotation.
            camera.Draw(joinLittleAnim.Image, LX + upLegPos + pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-lowerLegAngle, 48, MathHelper.PiOver2)
                , asterixRotation * 2
                , new Vector2(12)
                , drawColor);
            //верхний
            camera.Draw(legUpAnim.Image,
                pos + leftUpperJoinOffset,
                upperLegAngle, new Vector2(8, 0), drawColor);
            // The front set starts here and uses the join offsets without the back set's shift.
            camera.Draw(legUpAnim.Image,
                pos + rightUpperJoinOffset,
                -upperLegAngle, new Vector2(8, 0), drawColor);
            //нижний вашему верхнему (цепочка)
            camera.Draw(legUpAnim.Image,
                pos + leftLowerJoinOffset,
                lowerLegAngle, new Vector2(8, 0), drawColor);
            // These front lower legs repeat the back set's lower legs at the unshifted offsets.
            camera.Draw(legUpAnim.Image,
                pos + rightLowerJoinOffset,
                -lowerLegAngle, new Vector2(8, 0), drawColor);
            //верхний подхвост
            camera.Draw(legDownAnim,
                pos + leftUpperJoinOffset + Geom2DHelper.MakeTentakle(upperLegAngle, 48, MathHelper.PiOver2),
                downLegAngle,
                new Vector2(8), drawColor);
            // Upper sub-legs swing only by plus or minus downLegAngle, with no PiOver4 tilt,
            // unlike the lower sub-legs below.
            camera.Draw(legDownAnim,
                pos + rightUpperJoinOffset + Geom2DHelper.MakeTentakle(-upperLegAngle, 48, MathHelper.PiOver2),
                -downLegAngle,
                new Vector2(8), drawColor);
            //нижний подхвост
            camera.Draw(legDownAnim,
                pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle(lowerLegAngle, 48, MathHelper.PiOver2),
                -MathHelper.PiOver4 - downLegAngle,
                new Vector2(8), drawColor);
            camera.Draw(legDownAnim,
                pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-lowerLegAngle, 48, MathHelper.PiOver2),
                MathHelper.PiOver4 + downLegAngle,
                new Vector2(8), drawColor);
            //верхние джоины
            camera.Draw(joinAnim.Image, pos + leftUpperJoinOffset, asterixRotation, new Vector2(16), drawColor);
            camera.Draw(joinAnim.Image, pos + rightUpperJoinOffset, -asterixRotation, new Vector2(16), drawColor);
            //верхние джоины верхних подхвостов
            camera.Draw(joinAnim.Image, pos + leftLowerJoinOffset, asterixRotation, new Vector2(16), drawColor);
            // The lower front pivots get the same full-size join as the upper ones.
            camera.Draw(joinAnim.Image, pos + rightLowerJoinOffset, -asterixRotation, new Vector2(16), drawColor);

            //вемнижние джоины подхвостов
            camera.Draw(joinLittleAnim.Image, pos + leftUpperJoinOffset + Geom2DHelper.MakeTentakle(upperLegAngle, 48, MathHelper.PiOver2)
                , -asterixRotation * 2
                , new Vector2(12)
                , drawColor);
            camera.Draw(joinLittleAnim.Image, pos + rightUpperJoinOffset + Geom2DHelper.MakeTentakle(-upperLegAngle, 48, MathHelper.PiOver2)
                , asterixRotation * 2
                , new Vector2(12)
                , drawColor);
            camera.Draw(joinLittleAnim.Image, pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle(lowerLegAngle, 48, MathHelper.PiOver2)
                , -asterixRotation * 2
                , new Vector2(12)
                , drawColor);
            // The last four little joins cap the tips of the upper and lower front legs, mirrored
            // per side.
            camera.Draw(joinLittleAnim.Image, pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-lowerLegAngle, 48, MathHelper.PiOver2)
                , asterixRotation * 2
                , new Vector2(12)
                , drawColor);


        }
        #endregion

        #region cannon

        /// <summary>
        /// Both cannons are updated, positioned and drawn only through this class's Update and
        /// Draw.
        /// </summary>
        ClockCannon cannon,
                    cannon1;
        #endregion

        #region draw data
        Animation eyeAnim;
        Animation eyeLightAnim;
        Animation eyeLightOreolAnim;
        Animation handBaseAnim;
        Animation mandibulaAnim;
        Animation gear32, gear64;

        /// <summary>
        /// These are the points for the crab itself; each cannon carries its own headCost.
        /// </summary>
        protected override int GetHeadCostValue()
        {
            return Balance.CANCER_POINTS;
        }

        /// <summary>
        /// Left empty because the crab's death sounds are scheduled in OnDeath.
        /// </summary>
        protected override void PlayDeathSound()
        {
        }

        public override void OnDeath()
        {
            base.OnDeath();
            // Sixteen explosions spawn at once around the center offset by (-48,-48). Only the
            // first six schedule the explosion sound, at i*33 ms: 0, 33, 66, 99, 132 and 165. The
            // sounds go on the level timer because this enemy's own timer stops updating after
            // death.
            for (int i = 0; i < 16; i++)
            {
                StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                if (i < 6)
                    StarGame.GetLevel().timer.ScheduleAction(() => { AudioManager.PlaySound(AudioManager.xpl); }, i * 33);
            }
            // Twelve LITTLE_POWER bonuses then scatter from the center, with the remaining numbers
            // passed as given.
            Bonus.BonusMultiExplosion(GetCenter(), 12, Bonus.BonusType.LITTLE_POWER,64,4, 200);
        }

        /// <summary>
        /// Starts false, so the oreols show during the first 500 ms.
        /// </summary>
        bool eyesLight = false;
        #endregion

        public override bool IsTrash()
        {
            // An enemy is removed either when it is dead and its death animation has ended, or
            // when it is alive and IsScrolledDown(512) holds; the second case applies once the
            // barrier has been raised.
            if ((state == State.DEAD && deathAnim.IsEnded()) || IsScrolledDown(512)) return true;
            return false;
        }
    }
}
