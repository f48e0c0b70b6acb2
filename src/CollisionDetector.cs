/*
 * Finds colliding pairs among one frame's game objects and calls their OnCollision handlers.
 * CheckCollisions first appends the parts of composite objects to the list through
 * ExtractChildren. It then sorts each object's horizontal AABB extent and sweeps the sorted
 * intervals, so only pairs that overlap on x reach the later tests. A pair is next filtered by
 * special rules for Bonus, SimpleWall and Sevivon and by the static collisionTypeTable, then
 * tested as circle-circle, polygon-polygon (separating axes) or polygon-circle according to each
 * object's CollisionType. The static debug counters are reset at the start of each CheckCollisions
 * call and count the tests made in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    /// Detects collisions between game objects.
    /// </summary>
    public class CollisionDetector
    {
        /// <summary>
        /// Selects an object's narrow-phase shape: DIST treats it as a circle from its center and
        /// collisionBodyModel.collisionRadius, and POLY uses the polygons returned by
        /// GetCollisionPolygons.
        /// </summary>
        public enum CollisionType
        {
            DIST,
            POLY
        };

        /// <summary>
        /// When true, every pair that passes the IsCollisible check and the
        /// Bonus/SimpleWall/Sevivon filters is tested, and on a hit both objects' OnCollision
        /// handlers run, whatever collisionTypeTable holds.
        /// </summary>
        public static bool dbg_ignore_collision_table = false;

        /// <summary>
        /// Per-call counters of broad and narrow tests; CheckCollisions sets all of them to zero
        /// before it starts, so after a call they describe only that call.
        /// </summary>
        public static int dbg_aabb_count = 0;
        public static int dbg_sat_count = 0;
        public static int dbg_polydist_count = 0;
        public static int dbg_distdist_count = 0;
        public static int dbg_typechck_count = 0;
 
        /// <summary>
        /// The key is the runtime type whose OnCollision is called, and the value lists the runtime
        /// types it reacts to. A pair is tested if either type lists the other, but each side's
        /// handler runs only if its own list holds the other. The static constructor fills it once;
        /// Dictionary.Add throws on a repeated key, so each type can be registered only once.
        /// </summary>
        public static Dictionary<Type, List<Type>> collisionTypeTable =
            new Dictionary<Type, List<Type>>();

        //--------------------------

        // Registers new 'key' type to collitionTypeTable with Ship and Projectiles
        // as values.
        private static void AddTypeToShipAndProj(Type type)
        {
            // Gives the type its own entry, so its objects get OnCollision when they hit a Ship
            // and, unless excluded below, a Projectile or ProjectileTristate.
            List<Type> list = new List<Type>();

            list.Add(typeof(Ship));

            // EnemyProjectile, Bonus and MagnetEnemyTile react only to ships, not to player
            // projectiles.
            if (type != typeof(EnemyProjectile) && type != typeof(Bonus) && type != typeof(MagnetEnemyTile))
            {
                list.Add(typeof(Projectile));
                list.Add(typeof(ProjectileTristate));
            }

            collisionTypeTable.Add(type, list);
        }

        /// <summary>
        /// Runs once before the class is first used. It builds the list of types a Ship reacts to,
        /// the entries for types that react to ships and projectiles, and one list of types that
        /// projectiles react to.
        /// </summary>
        static CollisionDetector()
        {
            //---------------------
            // this is types need collision check

            List<Type> types = new List<Type>();

            // bottom simple objects
            types.Add(typeof(FloatingPlatform));
            types.Add(typeof(Sevivon));
            types.Add(typeof(Asterix));
            types.Add(typeof(HitCounter));
            types.Add(typeof(ChainEnemyTile));

            // attacking tiles should be added to collision table with ships and projectiles
            types.Add(typeof(Press));
            AddTypeToShipAndProj(typeof(Press));

            types.Add(typeof(Wall));
            AddTypeToShipAndProj(typeof(Wall));

            types.Add(typeof(Gate));
            AddTypeToShipAndProj(typeof(Gate));

            types.Add(typeof(BigGate));
            AddTypeToShipAndProj(typeof(BigGate));

            types.Add(typeof(SimpleWall));
            AddTypeToShipAndProj(typeof(SimpleWall));

            types.Add(typeof(Flyer));
            AddTypeToShipAndProj(typeof(Flyer));

            types.Add(typeof(MantridHand));
            AddTypeToShipAndProj(typeof(MantridHand));

            types.Add(typeof(ScorpiFly));
            AddTypeToShipAndProj(typeof(ScorpiFly));

            types.Add(typeof(WallCannon));
            AddTypeToShipAndProj(typeof(WallCannon));

            types.Add(typeof(Core));
            AddTypeToShipAndProj(typeof(Core));

            // cores option havent collisinable options
            types.Add(typeof(CoreOption));

            types.Add(typeof(Helldelta));
            AddTypeToShipAndProj(typeof(Helldelta));
            types.Add(typeof(Killakopta));
            AddTypeToShipAndProj(typeof(Killakopta));
            types.Add(typeof(Lineship));
            AddTypeToShipAndProj(typeof(Lineship));
            types.Add(typeof(Vulkan));
            AddTypeToShipAndProj(typeof(Vulkan));
            // Turtle is only in the Ship list and has no entry of its own, as are
            // FloatingPlatform, Sevivon, Asterix, ChainEnemyTile, CoreOption, Skorlupa and
            // SkyShip. On a hit with a ship, only the ship's OnCollision runs.
            types.Add(typeof(Turtle));

            types.Add(typeof(EnemyProjectile));
            AddTypeToShipAndProj(typeof(EnemyProjectile));

            types.Add(typeof(Mantis));
            AddTypeToShipAndProj(typeof(Mantis));

            types.Add(typeof(Skorlupa));
            types.Add(typeof(Cancer));
            AddTypeToShipAndProj(typeof(Cancer));

            types.Add(typeof(Nagibatel));
            AddTypeToShipAndProj(typeof(Nagibatel));

            types.Add(typeof(Bonus));
            AddTypeToShipAndProj(typeof(Bonus));

            types.Add(typeof(Mongol));
            AddTypeToShipAndProj(typeof(Mongol));

            types.Add(typeof(Bomb));
            AddTypeToShipAndProj(typeof(Bomb));

            types.Add(typeof(Sputnik));
            AddTypeToShipAndProj(typeof(Sputnik));

            types.Add(typeof(BigDelta));
            AddTypeToShipAndProj(typeof(BigDelta));

            types.Add(typeof(Helli));
            AddTypeToShipAndProj(typeof(Helli));

            types.Add(typeof(Beholder));
            AddTypeToShipAndProj(typeof(Beholder));

            types.Add(typeof(EvilMan));
            AddTypeToShipAndProj(typeof(EvilMan));

            types.Add(typeof(ClockCannon));
            AddTypeToShipAndProj(typeof(ClockCannon));

            types.Add(typeof(LittleDelta));
            AddTypeToShipAndProj(typeof(LittleDelta));

            types.Add(typeof(AmbushEnemy));
            AddTypeToShipAndProj(typeof(AmbushEnemy));

            types.Add(typeof(Bird));
            AddTypeToShipAndProj(typeof(Bird));

            types.Add(typeof(Zeppelin));
            AddTypeToShipAndProj(typeof(Zeppelin));
            // ZeppelinHitCounterSponsonProxy gets an entry but is not in the Ship list. A pair
            // with a ship is still tested because its own entry lists Ship, but only the proxy's
            // handler runs.
            AddTypeToShipAndProj(typeof(ZeppelinHitCounterSponsonProxy));
            AddTypeToShipAndProj(typeof(ZeppelinMorgenstern));
            types.Add(typeof(ZeppelinMorgenstern));

            types.Add(typeof(SkyShip));

            // relateted to ship and projectiles

            collisionTypeTable.Add(typeof(Ship), types);

            // single tiles
            AddTypeToShipAndProj(typeof(Lesorub));
            // These types react to ships and projectiles. Apart from HitCounter, they are not in
            // the Ship list, so ships do not react to them. HitCounter is in the Ship list and is
            // registered here only once, because a repeated Add would throw.
            AddTypeToShipAndProj(typeof(Snowraider));
            AddTypeToShipAndProj(typeof(HitCounter));
            AddTypeToShipAndProj(typeof(Stanok));
            AddTypeToShipAndProj(typeof(Factory));
            AddTypeToShipAndProj(typeof(Korovan));
            AddTypeToShipAndProj(typeof(Schalter));

            //------------
            // these tiles should be added to collision table where
            // projectiles is first object

            types = new List<Type>();

            // Types that player projectiles react to; Projectile and ProjectileTristate objects
            // get OnCollision only for these.
            types.Add(typeof(Sputnik));
            types.Add(typeof(Wall));
            types.Add(typeof(SimpleWall));
            types.Add(typeof(Press));
            types.Add(typeof(MantridHand));
            types.Add(typeof(Stanok));
            types.Add(typeof(Factory));
            types.Add(typeof(Korovan));
            types.Add(typeof(WallCannon));
            types.Add(typeof(Gate));
            types.Add(typeof(Snowraider));
            types.Add(typeof(Sevivon));
            types.Add(typeof(Asterix));
            types.Add(typeof(ChainEnemyTile));

            types.Add(typeof(Nagibatel));
            types.Add(typeof(Mongol));
            types.Add(typeof(EvilMan));

            types.Add(typeof(Killakopta));
            types.Add(typeof(Lineship));
            types.Add(typeof(Schalter));
            types.Add(typeof(Vulkan));

            types.Add(typeof(Mantis));
            types.Add(typeof(Skorlupa));
            types.Add(typeof(Helldelta));
            types.Add(typeof(Turtle));
            types.Add(typeof(Core));
            types.Add(typeof(CoreOption));
            types.Add(typeof(BigDelta));
            types.Add(typeof(Flyer));
            
            types.Add(typeof(Helli));
            types.Add(typeof(Beholder));
            types.Add(typeof(ScorpiFly));
            types.Add(typeof(ClockCannon));
            types.Add(typeof(LittleDelta));
            types.Add(typeof(AmbushEnemy));
            types.Add(typeof(Bird));
            types.Add(typeof(Zeppelin));
            types.Add(typeof(Lesorub));
            types.Add(typeof(Bomb));
            
            types.Add(typeof(Cancer));
            types.Add(typeof(ZeppelinMorgenstern));
            types.Add(typeof(ZeppelinHitCounterSponsonProxy));
            types.Add(typeof(HitCounter));
            types.Add(typeof(Schalter));

            // Both projectile keys map to the same list instance, so a change to one entry's list
            // also shows in the other.
            collisionTypeTable.Add(typeof(Projectile), types);
            collisionTypeTable.Add(typeof(ProjectileTristate), types);
        }

        /// <summary>
        /// Checks if checking then object `who' should check collision with object `withWho'
        /// </summary>
        /// <param name="who">Checking who?</param>
        /// <param name="withWho">Who should checkable for collision?</param>
        /// <returns>True if `who' has `withWho' registered in the collision table.</returns>
        private static bool IsCollisableWith(Type who, Type withWho)
        {
            List<Type> list;

            // The lookup uses the exact runtime type, so a subclass is not matched through its
            // base class. A missing key leaves list null and gives false.
            collisionTypeTable.TryGetValue(who, out list);

            if (list != null && list.Contains(withWho))
            {
                return true;
            }

            return false;
        }

        // gets all collisable types. Can be in both combinations
        private static bool IsCollisableWith(GameObject who, GameObject withWho)
        {
            // Works in one direction only: it is true only if who's runtime type lists withWho's.
            // CheckCollisions asks both orders.
            return IsCollisableWith(who.GetType(), withWho.GetType());
        }

        // for fast  SPACE PARTICIONING with SORT&SWEEP

        private struct Interval
        {
            /// <summary>
            /// The x extent of one object's AABB, kept with its owner so the sorted order can be
            /// mapped back to object pairs.
            /// </summary>
            public GameObject owner;
            public int min, max;

            public Interval(GameObject owner, int min, int max)
            {
                this.owner = owner;
                this.min = min;
                this.max = max;
            }
        }

        private class SAPIComparer : IComparer<Interval>
        {
            /// <summary>
            /// Orders by min only. Intervals with equal min compare as equal, and List.Sort is
            /// unstable, so their relative order is not fixed.
            /// </summary>
            public int Compare(Interval a, Interval b)
            {
                if (a.min == b.min)
                {
                    return 0;
                }
                else if (a.min <= b.min)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            /// <summary>
            /// Assumes i precedes j in min order. If i ends before j begins, every later interval
            /// starts at least as far right as j, so none can overlap i and the inner loop may
            /// stop. Example: i=[0,10] and j=[12,20] give true; i=[0,10] and j=[10,20] give false
            /// because the ends touch.
            /// </summary>
            public bool CanSkipFollowingChecks(Interval i, Interval j)
            {
                // for case when
                //
                //          i          i                      (fixed i interval)
                //  [------------]    [------]               
                //        [--------------------------]
                //               j         j
                //
                // where j is next interval after i and then j can also
                // intersect with j.
                // So should skip all j after i.

                if (i.max < j.min)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        //--------------

        // projs and ships are separated
        private static List<Interval> ExtractSAPIntervals(List<GameObject> model)
        {
            // Builds one interval per object, from X to X + Width of GetAABB, in model order.
            List<Interval> list = new List<Interval>();

            foreach (GameObject go in model)
            {
                Rectangle aabb = go.GetAABB();
                list.Add(new Interval(go, aabb.X, aabb.X + aabb.Width));
            }

            return list;
        }

        /// <summary>
        /// Checks collisions for game objects.
        /// </summary>
        /// <param name="model"> GameObjects which should be consider for collision. </param>
        public static void CheckCollisions(List<GameObject> model)
        {
            dbg_aabb_count = 0;
            dbg_distdist_count = 0;
            dbg_polydist_count = 0;
            dbg_sat_count = 0;
            dbg_typechck_count = 0;

            //---------

            // extract tiles for collision det
            ExtractChildren(model);

            //--------

            SAPIComparer comparer = new SAPIComparer();

            // ExtractChildren has already appended the child parts, so the intervals built next
            // include them and their count equals model.Count, which bounds the loops below.
            Misc.BeginProfiling();

            // SAP BROAD PHASE    fol O(n^2)
            List<Interval> intervals = ExtractSAPIntervals(model);

            Misc.EndProfilingPrintIf(1, "Extract Intervals");

            Misc.BeginProfiling();

            // Sorting by min is what lets the inner loop break at the first j that starts after i
            // ends.
            intervals.Sort(comparer);


            Misc.EndProfilingPrintIf(1, "Sort modell");

            Misc.BeginProfiling();

            // i and j index the sorted intervals, not model; model.Count serves only as their
            // common length.
            for (int i = 0; i < model.Count - 1; ++i)
            {
                for (int j = i + 1; j < model.Count; ++j)
                {
                    bool collided = false;
                    
                    // Counts every pair visited, including the one that triggers the break.
                    dbg_typechck_count++;
                    if (comparer.CanSkipFollowingChecks(intervals[i], intervals[j]))
                    {
                        break;
                    }

                    // The owners come in sorted order, so which object is a and which is b depends
                    // on x position, not on model order.
                    GameObject a = intervals[i].owner;
                    GameObject b = intervals[j].owner;

                    // kind of reordering comparision args
                    // a V b    here a is tested for collission on getting by b
                
                    bool a_b_roles_are_swapped = false;

                    // If a is one of the three filtered kinds, a and b are swapped so the rules
                    // below always see that kind as b. Example: with a Bonus at i and an
                    // EnemyProjectile at j, the two are swapped, and the pair is then skipped
                    // because the EnemyProjectile is not a Ship.
                    if (a is Bonus || a is SimpleWall || a is Sevivon)
                    {
                        GameObject tmp = a;
                        a = b;
                        b = tmp;
                        a_b_roles_are_swapped = true;
                    }

                    // A Bonus is tested only against ships; SimpleWall and Sevivon below are
                    // tested only against ships and projectiles.
                    if (b is Bonus && !(a is Ship))
                    {
                        continue;
                    }

                    if (b is SimpleWall && !(a is Ship || a is Projectile))
                    {
                        continue;
                    }

                    if (b is Sevivon && !(a is Ship || a is Projectile))
                    {
                        continue;
                    }

                    // swap it to initial
                    if (a_b_roles_are_swapped)
                    {
                        // Restores the sorted order so the rest of the pair handling does not
                        // depend on the filter swap.
                        GameObject tmp = a;
                        a = b;
                        b = tmp;
                    }

                    //----------

                    if (a.IsCollisible() && b.IsCollisible())
                    {
                        // A pair passes if either runtime type lists the other, so one-sided
                        // registrations are still tested.
                        if(IsCollisableWith(a, b) || 
                            IsCollisableWith(b, a) ||
                            dbg_ignore_collision_table)
                        {
                            // Chooses the narrow test from both shapes; the two mixed cases always
                            // pass the polygon object first.
                            if (a.GetCollisionType() == CollisionType.DIST
                            && b.GetCollisionType() == CollisionType.DIST)
                            {
                                collided = CheckCollisionDistDist(
                                    a.GetCenter(), a.collisionBodyModel.collisionRadius,
                                    b.GetCenter(), b.collisionBodyModel.collisionRadius);
                            }
                            else if (a.GetCollisionType() == CollisionType.POLY
                            && b.GetCollisionType() == CollisionType.POLY)
                            {
                                collided = CheckCollisionPolyPoly(a, b);
                            }
                            else if (a.GetCollisionType() == CollisionType.POLY
                            && b.GetCollisionType() == CollisionType.DIST)
                            {
                                collided = CheckCollisionPolyDist(a, b);
                            }
                            else if (a.GetCollisionType() == CollisionType.DIST
                            && b.GetCollisionType() == CollisionType.POLY)
                            {
                                collided = CheckCollisionPolyDist(b, a);
                            }
                        }
                    }

                    if (collided)
                    {
                        // On a hit, a Projectile in a is moved to b; if both are projectiles, they
                        // are simply swapped.
                        if(a is Projectile)
                        {
                            GameObject tmp = a;
                            a = b;
                            b = tmp;
                        }

                        // store HP for test is this other object destroyed or not
                        int oldA_HP = a.hp;

                        // Each handler runs only if its own type lists the other, and a's handler
                        // runs first.
                        if(IsCollisableWith(a, b) || dbg_ignore_collision_table)
                        {
                            a.OnCollision(b);
                        }

                        if(IsCollisableWith(b, a) || dbg_ignore_collision_table)
                        {
                            // patch for HP change in OnCollision of other object
                            int otherA_HP = a.hp;
                            // b's handler sees a.hp as it was before a's own handler ran.
                            // Afterwards a.hp is set back to the value a's handler left, so any
                            // change b's handler makes to a.hp is dropped. Example: a has 10 hp
                            // and its handler sets 7; b's handler sees 10 and sets 5; a ends with
                            // 7.
                            a.hp = oldA_HP;
                            b.OnCollision(a);
                            a.hp = otherA_HP;
                        }
                    }
                }
            }

            Misc.EndProfilingPrintIf(1, "Coll detect");
        }

        private static bool CheckCollisionPolyDist(GameObject polyGO, GameObject circle)
        {
            // The cached AABBs are compared first, and the polygons are tested only when those
            // overlap.
            if(CheckCollisionAABB(polyGO, circle))
            {
                List<List<Vector2>> polyGroups = polyGO.GetCollisionPolygons();
                foreach(List<Vector2> poly in polyGroups)
                {
                    // Each polygon is tested on its own, using its AABB center as the interior
                    // reference point; the first hit ends the search.
                    if (CheckCollisionPolyDist(poly, circle.GetCenter(), circle.collisionBodyModel.collisionRadius, Geom2DHelper.GetPolyAABBCenter(poly)))
                    {
                        return true;
                    }
                }

                return false;
            }
            else return false;
        }

        /// <summary>
        /// A circle touches the polygon if its center is inside the polygon, if it contains the
        /// reference point, or if its outline crosses an edge. The second test covers a circle that
        /// swallows the whole polygon, where no edge is crossed; the first covers a polygon that
        /// swallows the circle.
        /// </summary>
        private static bool CheckCollisionPolyDist(List<Vector2> collisionPoly, Vector2 posCircle, float radius, Vector2 pointInsidePoly)
        {
            dbg_polydist_count++;

            if(IsPointInsidePoly(collisionPoly, posCircle, pointInsidePoly))
            {
                return true;
            }

            if(IsPointInsideCircle(posCircle, radius, pointInsidePoly))
            {
                return true;
            }

            // Each edge runs from a vertex to the next one, and the last vertex wraps back to the
            // first.
            for (int i = 0; i < collisionPoly.Count; i++)
            {
                Vector2 lineBegin = collisionPoly[i];
                Vector2 lineEnd;

                if (i != collisionPoly.Count - 1)
                {
                    lineEnd = collisionPoly[i + 1];
                }
                else
                {
                    lineEnd = collisionPoly[0];
                }

                if (CircleIntersects(posCircle.X, posCircle.Y, radius, lineBegin, lineEnd))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Inclusive: a point exactly on the circle counts as inside.
        /// </summary>
        private static bool IsPointInsideCircle(Vector2 posCircle, float radius, Vector2 point)
        {
            return Vector2.Distance(posCircle, point) <= radius;
        }

        /// <summary>
        /// The point is inside when it lies on the same side of every edge's line as the reference
        /// point, which requires a convex polygon with the reference point inside it. Example: for
        /// the square (0,0),(1,0),(1,1),(0,1) with reference (0.5,0.5) and point (2,0.5), the edge
        /// (1,0)-(1,1) gives orient 0.5 for the reference and -1 for the point, so the result is
        /// false.
        /// </summary>
        private static bool IsPointInsidePoly(List<Vector2> collisionPoly, Vector2 point, Vector2 pointSurelyIsidePoly)
        {
            for (int i = 0; i < collisionPoly.Count - 1; i++)
            {
                //	polyline  point
                //     \	   /
                //      \     /     inside poly
                // :::::::LINE:::::::::
                //
                //	polyline			point
                //    \     			/
                //     \   			   /     outside poly
                // ::::::LINE::::::::::::

                if (!pointsHaveSameOrientation(collisionPoly[i], collisionPoly[i + 1], pointSurelyIsidePoly, point))
                {
                    return false;
                }
            }

            // Checks the closing edge from the last vertex back to the first, which the loop above
            // does not cover.
            int j = collisionPoly.Count - 1;

            if (!pointsHaveSameOrientation(collisionPoly[j], collisionPoly[0], pointSurelyIsidePoly, point))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An orient value of zero is grouped with the positive side, so a point on the edge's line
        /// matches any reference whose orient is zero or more.
        /// </summary>
        private static bool pointsHaveSameOrientation(Vector2 lineBegin, Vector2 lineEnd, Vector2 pointA, Vector2 pointB)
        {
            float oA = orient(lineBegin, lineEnd, pointA);
            float oB = orient(lineBegin, lineEnd, pointB);

            if ((oA >= 0 && oB >= 0) || (oA < 0 && oB < 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Cross product of (lineBegin - point) and (lineEnd - point). Its sign tells which side of
        /// the line through lineBegin and lineEnd the point lies on, and it is zero when the three
        /// points are collinear.
        /// </summary>
        private static float orient(Vector2 lineBegin, Vector2 lineEnd, Vector2 point)
        {
            return
                (lineBegin.X - point.X) * (lineEnd.Y - point.Y) - (lineBegin.Y - point.Y) * (lineEnd.X - point.X);
        }

        // Checks whether the circle crosses the segment A-B.
        private static bool CircleIntersects(float x, float y, float R, Vector2 A, Vector2 B)
        {
            // The segment is written as A + t*d, with d the unit direction and t running from 0 to
            // the segment length. Substituting into the circle equation gives t*t + b*t + c = 0,
            // whose leading coefficient is 1 because d has length 1.
            float vectorLength = Vector2.Distance(A, B);

            float dx = (B.X - A.X) / vectorLength;
            float dy = (B.Y - A.Y) / vectorLength;

            // X, Y is A relative to the circle center.
            float X = A.X - x;
            float Y = A.Y - y;

            float b = 2 * (X * dx + Y * dy);
            float c = X * X + Y * Y - R * R;

            // A negative discriminant means the whole line misses the circle.
            float dscr = b * b - 4 * c;
            if (dscr < 0)
            {
                return false; //solution_count = 0;
            }
            dscr = (float)Math.Sqrt(dscr);

            float t1 = (-b + dscr) / 2;
            float t2 = (-b - dscr) / 2;

            // A root in [0, length] is a point where the circle's outline crosses the segment; a
            // segment wholly inside the circle has both roots outside that range and gives false.
            // Example: A=(0,0), B=(10,0), center (5,3), R=5 gives b=-10, c=9, dscr=64 and roots 9
            // and 1, both on the segment, so the result is true.
            bool test1 = t1 >= 0 && t1 <= vectorLength;
            bool test2 = t2 >= 0 && t2 <= vectorLength;

            if (test1)
            {
                return true;
            }
            else if (test2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static bool CheckCollisionPolyPoly(GameObject a, GameObject b)
        {
            // The cached AABBs filter first. Then every polygon of a is tested against every
            // polygon of b, and any overlapping pair counts as a hit.
            if(CheckCollisionAABB(a, b))
            {
                List<List<Vector2>> polys0 = a.GetCollisionPolygons();
                List<List<Vector2>> polys1 = b.GetCollisionPolygons();

                foreach(List<Vector2> p0 in polys0)
                {
                    foreach(List<Vector2> p1 in polys1)
                    {
                        if(CheckCollisionSAT(p0, p1))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        private static bool CheckCollisionAABB(GameObject a, GameObject b)
        {
            dbg_aabb_count++;

            return a.cachedAABB.Intersects(b.cachedAABB);
        }

        /// <summary>
        /// Separating axis test: the polygons overlap only if their projections overlap on every
        /// edge normal of both polygons, so one axis without overlap returns false. The overlap
        /// check is strict, so projections that only touch count as separated. The result is exact
        /// for convex polygons.
        /// </summary>
        private static bool CheckCollisionSAT(List<Vector2> polyA, List<Vector2> polyB)
        {
            dbg_sat_count++;

            List<Vector2> axes = new List<Vector2>();

            ExtractAxesFromPoly(polyA, axes);
            ExtractAxesFromPoly(polyB, axes);

            // Drops one copy of each repeated normal. Opposite normals from parallel edges differ,
            // so both of them stay.
            RemoveDublicates(ref axes);

            foreach(Vector2 axe in axes)
            {
                // Together with GetIdentityScalars, this gives each vertex's coordinate along the
                // axis.
                List<Vector2> projectedPolyA = GetProjectedPoly(polyA, axe);
                List<Vector2> projectedPolyB = GetProjectedPoly(polyB, axe);

                float[] identityScalarsA = GetIdentityScalars(projectedPolyA, axe);
                float[] identityScalarsB = GetIdentityScalars(projectedPolyB, axe);

                // minA..maxA and minB..maxB become each polygon's extent along the axis.
                float maxA = identityScalarsA[0];
                float minA = identityScalarsA[0];

                foreach(float isA in identityScalarsA)
                {
                    float currentIsA = (float)isA;

                    maxA = MathHelper.Max(currentIsA, maxA);
                    minA = MathHelper.Min(currentIsA, minA);
                }

                float maxB = identityScalarsB[0];
                float minB = identityScalarsB[0];

                foreach(float isB in identityScalarsB)
                {
                    float currentIsB = (float)isB;

                    maxB = MathHelper.Max(currentIsB, maxB);
                    minB = MathHelper.Min(currentIsB, minB);
                }

                // Example: if A spans 0..5 and B spans 5..8, the check minB < maxA fails, so this
                // axis separates them.
                if(minB < maxA && maxB > minA)
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one normal per edge, including the closing edge from the last vertex to the first.
        /// </summary>
        private static void ExtractAxesFromPoly(List<Vector2> poly, List<Vector2> axes)
        {
            for (int i = 0; i < poly.Count - 1; i++)
            {
                axes.Add(GetNormal(poly[i + 1] - poly[i]));
            }

            axes.Add(GetNormal(poly[0] - poly[poly.Count - 1]));
        }

        /// <summary>
        /// Collects each value that occurs more than once, then removes the first occurrence of
        /// each collected value, once. Example: [n1, n2, n1] becomes [n2, n1], and a value present
        /// three times keeps two copies. Equality is an exact float comparison.
        /// </summary>
        private static void RemoveDublicates(ref List<Vector2> vectors)
        {
            List<Vector2> allDublicates = new List<Vector2>();

            for (int i = 0; i < vectors.Count; i++)
            {
                for (int j = 0; j < vectors.Count; j++)
                {
                    if (vectors[i] == vectors[j] && i != j
                    && !allDublicates.Contains(vectors[j]) && !allDublicates.Contains(vectors[i]))
                    {
                        allDublicates.Add(vectors[j]);
                    }
                }
            }

            foreach (Vector2 dublicate in allDublicates)
            {
                vectors.Remove(dublicate);
            }
        }

        /// <summary>
        /// Rotates the edge vector by a quarter turn with Geom2DHelper.RotatePoint, then scales it
        /// to length 1.
        /// </summary>
        private static Vector2 GetNormal(Vector2 v)
        {
            Vector2 result = Geom2DHelper.RotatePoint(v, -(float)Math.PI / 2);
            result.Normalize();

            return result;
        }

        private static List<Vector2> GetProjectedPoly(List<Vector2> poly, Vector2 axe)
        {
            List<Vector2> projectedVertices = new List<Vector2>();

            foreach (Vector2 p in poly)
            {
                projectedVertices.Add(GetProjectedPoint(p, axe));
            }

            return projectedVertices;
        }

        private static Vector2 GetProjectedPoint(Vector2 p, Vector2 axe)
        {
            // Vector projection of p onto the axis line: (p·axe / |axe|²)·axe, so the axis need
            // not be unit length. Example: p=(3,4) with axe=(1,0) gives (3,0).
            float scalar = (p.X * axe.X + p.Y * axe.Y) / (axe.X * axe.X + axe.Y * axe.Y);

            p.X = scalar * axe.X;
            p.Y = scalar * axe.Y;

            return p;
        }

        private static float[] GetIdentityScalars(List<Vector2> poly, Vector2 axe)
        {
            float[] identityScalars = new float[poly.Count];

            for (int i = 0; i < poly.Count; i++)
            {
                // Each projected vertex is scalar*axe, so its dot product with axe equals the
                // original vertex's dot product with axe.
                identityScalars[i] = Vector2.Dot(poly[i], axe);
            }

            return identityScalars;
        }

        private static bool CheckCollisionDistDist(Vector2 centerA, float radiusA, Vector2 centerB, float radiusB)
        {
            dbg_distdist_count++;

            // Strict: circles whose centers are exactly radiusA + radiusB apart do not collide.
            // Example: centers 10 apart with radii 4 and 6 give false.
            return Vector2.Distance(centerA, centerB) < (radiusA + radiusB);
        }

        /// <summary>
        /// Adding the part of object for collision calculation. If passed object doesn't contain any parts nothing happening.
        ///  *) Morgenstern: after HitCounters removed at their collision detection.
        /// </summary>
        /// <param name="model">Game objects which will be processed.</param>
        private static void ExtractChildren(List<GameObject> model)
        {
            // The loop reads model.Count on each pass, so children appended here are also visited
            // in the same call. The isTilesExtractionDone flag on each handled parent keeps its
            // parts from being appended again on later calls.
            for (int i = 0; i < model.Count; i++)
            {
                if (!model[i].isTilesExtractionDone)
                {
                    //---------

                    if (model[i] is MagnetEnemy) // Zawion
                    {
                        // Only the first matching branch runs, so an object that matches several
                        // checks is handled by the earliest one.
                        MagnetEnemy magnetEnemy = (MagnetEnemy)model[i];
                        List<GameObject> tiles = magnetEnemy.GetTilesForCollDetect();

                        foreach(GameObject tile in tiles)
                        {
                            model.Add(tile);
                        }

                        model[i].isTilesExtractionDone = true;
                    }
                    else if (model[i] is CompositeEnemy)	// Core and Bigd
                    {
                        CompositeEnemy compositeEnemy = (CompositeEnemy)model[i];
                        List<CompositeEnemyTile> tiles = compositeEnemy.GetTilesForCollDetect();

                        foreach (CompositeEnemyTile tile in tiles)
                        {
                            model.Add(tile);
                        }

                        model[i].isTilesExtractionDone = true;
                    }
                    else if (model[i] is Zug) //zug
                    {
                        Zug zug = (Zug)model[i];
                        List<ClockCannon> cannons = zug.GetCannons();

                        foreach (ClockCannon cannon in cannons)
                        {
                            model.Add(cannon);
                        }

                        model[i].isTilesExtractionDone = true;
                    }
                    else if (model[i] is ChainEnemy || model[i] is Centipede) // Centipede
                    {
                        ChainEnemy chainEnemy = (ChainEnemy)model[i];
                        List<ChainEnemyTile> tiles = chainEnemy.GetTilesForCollDetect();

                        foreach (ChainEnemyTile tile in tiles)
                        {
                            model.Add(tile);
                        }

                        model[i].isTilesExtractionDone = true;
                    }
                    else if(model[i] is Zeppelin)
                    {
                        Zeppelin zep = (Zeppelin)model[i];
                        List<GameObject> tiles = zep.GetTilesForCollDetect();

                        foreach (GameObject o in tiles)
                        {
                            model.Add(o);
                        }

                        model[i].isTilesExtractionDone = true;
                    }
                    else if(model[i] is Ship)   // ship and cops
                    {
                        // Only one of the ship's two options is appended, and only on the first
                        // extraction for that ship.
                        Ship ship = (Ship)model[i];

                        // extract options only once
                        if(ship.rightOption == null) // NOTE it will skip first if because constructor call
                        // StarAttack.Ship.AddOption when first Option of Option lick is added in
                        // constructor.
                        {
                            model.Add(ship.leftOption);
                        }
                        else
                        {
                            model.Add(ship.rightOption);
                        }

                        model[i].isTilesExtractionDone = true;
                    }
                }
            }
        }

        public static List<Vector2> MakeRectPoly(Texture2D t)
        {
            // Builds a rectangle from the origin with the texture's width and height, so the
            // polygon is in the texture's own coordinates.
            return MakeRectPoly(new Rectangle(0, 0, t.Width, t.Height));
        }
        
        /// <summary>
        /// Forms rectangle of 4 vectors.
        /// </summary>
        /// <param name="rect"> Source rectangle. </param>
        /// <returns>The four corners of the rectangle.</returns>
        public static List<Vector2> MakeRectPoly(Rectangle rect)
        {
            // Corners are listed top-right, bottom-right, bottom-left, top-left, with y growing
            // downward. Consecutive corners form the edges, and the polygon routes above close the
            // last corner back to the first.
            return new List<Vector2>
            {
                new Vector2(rect.X + rect.Width, rect.Y),
                new Vector2(rect.X + rect.Width, rect.Y + rect.Height),
                new Vector2(rect.X,              rect.Y + rect.Height),
                new Vector2(rect.X,              rect.Y)
            };
        }
    }
}
