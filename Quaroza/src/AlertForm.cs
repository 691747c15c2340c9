using System;
using System.Collections.Generic;

namespace Quaroza
{
    /// <summary>
    /// Alerts of one pond, read from the controller's ZALNENO.ALERTS. Each active alert is listed
    /// checked; unchecking it and pressing Write clears it on the controller. Barometer,
    /// generator and on-hand are shown but cannot be cleared from here.
    /// </summary>
    public class AlertForm : BitListForm<ZALNENO.ALERTS>
    {
        public AlertForm(Home mp) : base(mp, "Alerts") { }

        /// <summary>
        /// id indexes PondConfig.Pond for the aerator and buoy names.
        /// </summary>
        protected override List<Item> AllItems(ZALNENO.ALERTS a, int id)
        {
            List<Item> items = new List<Item>();
            // One item per aerator, eleven per buoy and seven for the controller: 12 + 22 + 7 = 41
            // items, in this order.
            for (int i = 0; i < 12; i++)
            {
                // Copied so each lambda keeps its own index; the shared loop variable would read
                // 12 by the time Get or Set runs.
                int n = i;
                string name = MP.PondConfig.Pond[id].get_AeratorName(i);
                items.Add(new Item { Name = name + ": high amps warning", Get = () => a.AeratorMid(n), Set = v => a.AeratorMid(n, v) });
            }
            for (int b = 0; b < 2; b++)
            {
                int n = b;
                // Both buoys are listed even if the pond does not use buoy 2.
                string name = b == 0 ? MP.PondConfig.Pond[id].Buoy1 : MP.PondConfig.Pond[id].Buoy2;
                items.Add(new Item { Name = name + ": intermediate low DO", Get = () => a.IntLowDo(n), Set = v => a.IntLowDo(n, v) });
                items.Add(new Item { Name = name + ": rapid DO drop", Get = () => a.RapidDo(n), Set = v => a.RapidDo(n, v) });
                items.Add(new Item { Name = name + ": below prior 24 hours", Get = () => a.Prior24(n), Set = v => a.Prior24(n, v) });
                items.Add(new Item { Name = name + ": test pump warning", Get = () => a.TestMid(n), Set = v => a.TestMid(n, v) });
                items.Add(new Item { Name = name + ": cal pump warning", Get = () => a.CalMid(n), Set = v => a.CalMid(n, v) });
                items.Add(new Item { Name = name + ": probe unstable", Get = () => a.ProbeUnstable(n), Set = v => a.ProbeUnstable(n, v) });
                items.Add(new Item { Name = name + ": temperature out of range", Get = () => a.TempRange(n), Set = v => a.TempRange(n, v) });
                items.Add(new Item { Name = name + ": probe cable", Get = () => a.CableProbe(n), Set = v => a.CableProbe(n, v) });
                items.Add(new Item { Name = name + ": temperature cable", Get = () => a.CableTemp(n), Set = v => a.CableTemp(n, v) });
                items.Add(new Item { Name = name + ": water in buoy", Get = () => a.WaterInBuoy(n), Set = v => a.WaterInBuoy(n, v) });
                items.Add(new Item { Name = name + ": buoy service", Get = () => a.BuoyService(n), Set = v => a.BuoyService(n, v) });
            }
            items.Add(new Item { Name = "CO2", Get = () => a.CO2(), Set = v => a.CO2(v) });
            items.Add(new Item { Name = "Coin cell", Get = () => a.CoinCell(), Set = v => a.CoinCell(v) });
            items.Add(new Item { Name = "Configuration error", Get = () => a.ConfigError(), Set = v => a.ConfigError(v) });
            items.Add(new Item { Name = "Neutral high", Get = () => a.NeutralHigh(), Set = v => a.NeutralHigh(v) });
            // The last three have no Set, so they are shown but never written back.
            items.Add(new Item { Name = "Barometer", Get = () => a.Barometer() });
            items.Add(new Item { Name = "Generator running", Get = () => a.Generator() });
            items.Add(new Item { Name = "On hand", Get = () => a.OnHand() });
            return items;
        }
    }
}
