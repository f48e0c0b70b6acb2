/*
 * Builds a one-to-one table from ship virtual keys to gamepad Buttons through a strict sequence.
 * BeginMapping is called on an empty mapper, MapButton once per virtual key, EndMapping once
 * exactly 8 keys are mapped, and only then GetRealButton. Each step taken out of order throws. A
 * finished mapper cannot be edited, so a different mapping needs a new mapper.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    /// <summary>
    /// Класс, меняющий реальные кнопки на виртуальные корабельные без знания об остальных объектах.
    /// </summary>
    public class ShipButtonMapper
    {
        /// <summary>
        /// The two flags mark three phases: not begun, begun, and ready. Neither flag is ever
        /// cleared.
        /// </summary>
        private bool mappingBegonnen = false;
        private bool readyToUsage = false;

        private Dictionary<Ship.VirtualKeys, Buttons> buttons = new Dictionary<Ship.VirtualKeys, Buttons>();

        /// <summary>
        /// Начать переназначать клавиши.
        /// </summary>
        public void BeginMapping()
        {
            // A second call throws even after EndMapping, since neither the flags nor the entries
            // are ever reset.
            if (buttons.Count != 0 || mappingBegonnen || readyToUsage)
                throw new Exception("You are trying to begin key mapping for not empty ship key mapper or twice+! It looks strange and suspicious!");
            mappingBegonnen = true;
        }

        /// <summary>
        /// Виртуальная кнопка досюда.
        /// </summary>
        public void MapButton(Ship.VirtualKeys virtualKey, Buttons realKey)
        {
            if (!mappingBegonnen)
                throw new Exception("You are trying to map key without begin key mapping process!");
            if (readyToUsage)
                throw new Exception("You are trying to map key after key mapping process is ready. It is possible, but i forbide it, because my intuition says me that its not safe enough. May be i am wrong. But you can just make a new key mapper and replace the old one. Sorry for possible troubles.");
            // Both directions stay unique: each virtual key maps to one button, and each button to
            // one virtual key.
            if (buttons.ContainsKey(virtualKey))
                throw new Exception("Virtual key " + virtualKey + " is already mapped to " + buttons[virtualKey]);
            if (buttons.ContainsValue(realKey))
            {
                // Gathers every virtual key already using realKey for the message. With one match
                // the message ends "1 virtual key" followed by that key in parentheses, and with
                // more it ends in the plural "keys".
                List<Ship.VirtualKeys> double_mapped_keys = new List<Ship.VirtualKeys>();
                foreach (KeyValuePair<Ship.VirtualKeys, Buttons> pair in buttons)
                    if (pair.Value.Equals(realKey))
                        double_mapped_keys.Add(pair.Key);
                string msg = "Real key " + realKey + " is already mapped to " + double_mapped_keys.Count + " virtual key";
                if (double_mapped_keys.Count > 1) msg += "s";
                else if (double_mapped_keys.Count == 1) msg += " (" + double_mapped_keys[0] + ")";
                throw new Exception(msg);
            }
            buttons.Add(virtualKey, realKey);
        }

        /// <summary>
        /// Закончить назначать виртуальные клавиши.
        /// </summary>
        public void EndMapping()
        {
            if (!mappingBegonnen)
                throw new Exception("You are trying to end key mapping without begin it.");
            // The required count of 8 is a fixed literal, not taken from Ship.VirtualKeys; since
            // keys are unique, 8 entries means 8 different virtual keys.
            if (buttons.Count != 8)
                throw new Exception("FAILED to end key mapping: not all keys are initilized. Current keys are " + buttons);
            readyToUsage = true;
        }

        /// <summary>
        /// Настоящие кнопки дают.
        /// </summary>
        /// <param name="virtualKey">запрашиваемая виртуальная</param>
        /// <returns>кнопка</returns>
        public Buttons GetRealButton(Ship.VirtualKeys virtualKey)
        {
            // Lookups before EndMapping throw even for keys that are already mapped.
            if (!readyToUsage)
                throw new Exception("You are trying to get key without define all keys between begin/end methodes!");
            try
            {
                // A KeyNotFoundException from the dictionary is rethrown as a plain Exception that
                // names the missing virtual key.
                return buttons[virtualKey];
            }
            catch (KeyNotFoundException)
            { 
                throw new Exception("Key mapper does not contains any real key for virtual key " + virtualKey + ". It shoul be avoided by Begin/End mechanismus but...have a nice debug. P.S. May be you changed vkey amount whitout update class members? Or something wrong with init? Keys " + buttons); }
        }
    }
}
