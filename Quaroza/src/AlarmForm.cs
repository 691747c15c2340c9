/*
 * Builds the alarm list for one pond as a fixed sequence of items. Each item pairs a display name
 * with a getter and, where the controller bit may be cleared, a setter on the ALARMS value passed
 * in. The twelve aerators give three items each, the two buoys nine each, and seven pond-wide
 * items follow, 61 in all and always in that order. Names come from the aerator and buoy names in
 * PondConfig for the pond given by id.
 */
using System;
using System.Collections.Generic;

namespace Quaroza
{
    /// <summary>
    /// Alarms of one pond, read from the controller's ZALNENO.ALARMS. Each active alarm is listed
    /// checked; unchecking it and pressing Write clears it on the controller. Power off and
    /// clock are shown but cannot be cleared from here.
    /// </summary>
    public class AlarmForm : BitListForm<ZALNENO.ALARMS>
    {
        public AlarmForm(Home mp) : base(mp, "Alarms") { }

        protected override List<Item> AllItems(ZALNENO.ALARMS a, int id)
        {
            List<Item> items = new List<Item>();
            for (int i = 0; i < 12; i++)
            {
                // Copies the loop index so each lambda keeps its own aerator number. Capturing i
                // itself would leave every getter and setter reading 12 once the loop has ended.
                int n = i;
                string name = MP.PondConfig.Pond[id].get_AeratorName(i);
                // Aerator items run in groups of three per aerator, so aerator 2's low amps item
                // sits at index 6.
                items.Add(new Item { Name = name + ": low amps", Get = () => a.AeratorLow(n), Set = v => a.AeratorLow(n, v) });
                items.Add(new Item { Name = name + ": high amps", Get = () => a.AeratorHigh(n), Set = v => a.AeratorHigh(n, v) });
                items.Add(new Item { Name = name + ": amp sensor", Get = () => a.AmpSensor(n), Set = v => a.AmpSensor(n, v) });
            }
            for (int b = 0; b < 2; b++)
            {
                int n = b;
                // Buoy 0 is named by Buoy1 and buoy 1 by Buoy2. Items are added for both buoys
                // whether or not the pond uses the second one.
                string name = b == 0 ? MP.PondConfig.Pond[id].Buoy1 : MP.PondConfig.Pond[id].Buoy2;
                items.Add(new Item { Name = name + ": low DO", Get = () => a.LowDo(n), Set = v => a.LowDo(n, v) });
                items.Add(new Item { Name = name + ": test pump low", Get = () => a.TestLow(n), Set = v => a.TestLow(n, v) });
                items.Add(new Item { Name = name + ": test pump high", Get = () => a.TestHigh(n), Set = v => a.TestHigh(n, v) });
                items.Add(new Item { Name = name + ": cal pump low", Get = () => a.CalLow(n), Set = v => a.CalLow(n, v) });
                items.Add(new Item { Name = name + ": cal pump high", Get = () => a.CalHigh(n), Set = v => a.CalHigh(n, v) });
                items.Add(new Item { Name = name + ": probe out of range", Get = () => a.ProbeRange(n), Set = v => a.ProbeRange(n, v) });
                items.Add(new Item { Name = name + ": probe test check", Get = () => a.ProbeTestSanity(n), Set = v => a.ProbeTestSanity(n, v) });
                items.Add(new Item { Name = name + ": probe cal check", Get = () => a.ProbeCalSanity(n), Set = v => a.ProbeCalSanity(n, v) });
                items.Add(new Item { Name = name + ": bromine", Get = () => a.Bromine(n), Set = v => a.Bromine(n, v) });
            }
            // Power off and clock get no Set, so the list has no way to write these two bits back.
            items.Add(new Item { Name = "Power is off", Get = () => a.PowerIsOff() });
            items.Add(new Item { Name = "Clock", Get = () => a.Clock() });
            items.Add(new Item { Name = "Battery", Get = () => a.Battery(), Set = v => a.Battery(v) });
            items.Add(new Item { Name = "Power supply", Get = () => a.PowerSupply(), Set = v => a.PowerSupply(v) });
            items.Add(new Item { Name = "Unlinked remote", Get = () => a.UnlinkedRemote(), Set = v => a.UnlinkedRemote(v) });
            items.Add(new Item { Name = "Last aerator down", Get = () => a.LastAeratorDown(), Set = v => a.LastAeratorDown(v) });
            items.Add(new Item { Name = "System error", Get = () => a.SystemError(), Set = v => a.SystemError(v) });
            return items;
        }
    }
}
