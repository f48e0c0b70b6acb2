using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace StarAttack
{
    /// <summary>
    /// Allows to create multiple delayed actions.
    /// </summary>
    public class Timer
    {
        public class PlannedAction
        {
            /// <summary>
            /// timeToExecute is counted down only while it is above zero. An action scheduled with
            /// a time of zero or less never runs and stays in the list.
            /// </summary>
            public Action action;                       // action which will executed
            public int time;                            // what the time to wait
            public int timeToExecute;                   // what the time remained to wait before execution
            public bool loop;                           // will we loop this or not
            /// <summary>
            /// The number of runs still left. Any negative value repeats without end.
            /// </summary>
            public int times = FOREVER;                 // how much time this action will be repeated; 
                                                        // FOREVER - repear this adction forever

        }

        private List<PlannedAction> actions = new List<PlannedAction>();

        // change it to value which mean FOREVER in LoopAction, its must be < 0
        public static int FOREVER = -1; 

        /// <summary>
        /// Schedules an action.
        /// </summary>
        /// <param name="action"> Action to schedule</param>
        /// <param name="time">Time in milliseconds after which action will execute.</param>
        /// <param name="loop"> Should action looped.</param>
        /// <param name="times"> How much times will it be looped. </param>
        public PlannedAction ScheduleAction(Action action, int time, bool loop, int times)
        {
            PlannedAction pa = new PlannedAction();

            pa.action = action;
            pa.time = time;
            pa.times = times;
            pa.timeToExecute = time;
            pa.loop = loop;

            actions.Add(pa);

            return pa;
        }

        public void Clear()
        {
            actions.Clear();
        }

        public bool IsEmpty()
        {
            return actions.Count == 0;
        }

        /// <summary>
        /// Updates all scheduled actions. We want to update this in all level engine because 
        /// it required synch with game events.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            PlannedAction[] snapshot = actions.ToArray();
            for (int i = 0; i < snapshot.Length; ++i)
            {
                PlannedAction pa = snapshot[i];
                if (!actions.Contains(pa))          // removed by an earlier action in this update
                {
                    continue;
                }

                if(pa.timeToExecute > 0)
                {
                    pa.timeToExecute -= gameTime.ElapsedGameTime.Milliseconds;

                    if (pa.timeToExecute <= 0)
                    {
                        // The action may change the timer itself, so the list is checked again
                        // right after the call.
                        pa.action();        // execute

                        //----- AFTER ACTION EXECUTION

                        if (!actions.Contains(pa))  // action which called may(!) clear timer or cancel itself
                        {
                            // The entry was removed from the timer, so there is nothing left to update.
                            continue;
                        }

                        // prepare for loop - yes we shouldn't need this because we scheduling again this action
                        pa.timeToExecute = 0;

                        // Example: loop with times=3 runs three times. times goes 3 to 2 to 1 to
                        // 0, and the entry is removed after the third run.
                        if (pa.loop && pa.times != 0)
                        {
                            pa.timeToExecute = pa.time;
                            if(pa.times > 0)        // only FOREVER or other < 0 will unaffected
                            {
                                --(pa.times);       // sub 1 repeat
                            }
                        }

                        // A non-looping entry runs once and is then removed.
                        if (!pa.loop || pa.times == 0) // remove if loop false or done with loop
                        {
                            actions.Remove(pa);
                        }
                    }
                }
            }
        }

        public PlannedAction ScheduleAction(Action action, int time, bool loop)
        {

            // A looping action repeats forever, and a one-shot action runs once.
            return ScheduleAction(action, time, loop, (loop ? FOREVER : 1));
        }

        public PlannedAction LoopAction(Action action, int time)
        {
            return ScheduleAction(action, time, true, FOREVER);
        }

        public PlannedAction ScheduleAction(Action action, int time)
        {
            return ScheduleAction(action, time, false, 1);
        }

        /// <summary>
        /// Cancels all scheduled entries of the given action.
        /// </summary>
        /// <param name="a">Action to cancel.</param>
        public void CancelAction(Action a)
        {
            List<PlannedAction> cancelledActions = new List<PlannedAction>();

            foreach(PlannedAction act in actions)
            {
                // Delegate equality: matches the same method on the same target.
                if(act.action == a)
                {
                    cancelledActions.Add(act);
                }
            }

            foreach(PlannedAction cancelled in cancelledActions)
            {
                actions.Remove(cancelled);
            }
        }
    }
}
