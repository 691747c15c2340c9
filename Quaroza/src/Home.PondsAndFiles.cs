/*
 * Drives the home form's grid of pond icons and keeps pond data on disk. Pond configuration
 * (PondConfig.Pond), live display data (My_info.Pond), icons (PondIcon) and screen slots
 * (Parkpoints) are parallel arrays indexed by slot 0–49. Each slot is guarded by Datalock[slot],
 * and slot 50 serves as spare space when slots are moved or deleted. Calculatepoints or BumpView
 * fill Parkpoints, then UpdateSinglePond places and fills an icon at its slot; the
 * CommunicationInfoShown flag decides whether warning and status text come from alarms or from
 * radio statistics. Pond configuration and display data are saved as fixed-layout binary files,
 * each with a trailing CRC and a backup copy, and read back with fallback to the backup;
 * application settings go through dbConfig, with an import path for an older format.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using static Quaroza.Logging;
using Quaroza.Radio_Communication;
using ZALNENO;
using DevExpress.XtraBars;

namespace Quaroza
{
    public partial class Home : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Refreshes one slot's icon from PondConfig and My_info. It creates the PondView3D on
        /// first use, sets the Warning and Status text, the DO and temperature readouts and the 12
        /// aerator readouts, then places the icon at Parkpoints[pond] and repaints it. The
        /// one-argument overload wraps this call in Datalock[pond]. When the pond is disabled, the
        /// slot's configuration is cleared and its icon is disposed instead.
        /// </summary>
        public void UpdateSinglePond(int pond, bool CS)
        {
            //***********************************88
            //This is the loop that adds each individual aeration icon
            //this makes the  3d graphical representation of the  pond
            //
            //     CS is true for Celsius and false for Fahrenheit
            //
            //*************************************

            //**************************************************************8***
            //only make visible if pond is enabled
            if (PondConfig.Pond[pond].Enabled)
            {
                //make a new icon or...
                if (PondIcon[pond] == null)
                {
                    PondIcon[pond] = new PondView3D(this);
                    // The icon's Text carries the slot index as a string; BumpView parses it back
                    // with Convert.ToInt32 to learn which slot was dragged.
                    PondIcon[pond].Text = pond.ToString();
                }

                //step through the priority list to see if it's changed the inform flag and forecolor
                My_info.BitInfo.findHighPriority(My_info.Pond[pond].AL_Values.allbits);
                My_info.BitInfo.priorityFound(My_info.pendingOkBits(pond), alarmPriorities.veryLow);

                // While communication info is shown, ShowCommunicationInfo owns the Warning text,
                // so this chain is skipped. Otherwise the first matching case wins: power off,
                // battery, seine mode, low aeration, DO boost, and finally blank.
                if (!CommunicationInfoShown)
                {
                    if (My_info.Pond[pond].AL_Values.get_Bit(My_info.BitInfo.Loc(Names.PowerOff)))
                    {
                        //get Power Off
                        PondIcon[pond].Warning = "POWER OFF";
                    }
                    else if (My_info.Pond[pond].AL_Values.get_Bit(My_info.BitInfo.Loc(Names.battery)))  //check for battery power first
                    {
                        PondIcon[pond].Warning = "POWER SUPPLY";
                    }
                    else if (My_info.Pond[pond].Seine_Mode)
                    {
                        //else do seine mode
                        PondIcon[pond].Warning = "NO AERATION";
                    }
                    //Check for low aeration
                    else if (My_info.Pond[pond].AL_Values.get_Bit(My_info.BitInfo.Loc(Names.lowerWarning)))
                    {
                        PondIcon[pond].Warning = "LOW AERATION";
                    }
                    else if (My_info.Pond[pond].FirmWare >= 2055 && My_info.Pond[pond].DO_BOOST > 0 && AwConfig.Radio.UseDoBoost)
                    {
                        // DO_BOOST is divided by ten for display, so 25 shows as "Boost 2.5".
                        // Boost is only shown for firmware 2055 or later with UseDoBoost turned
                        // on.
                        PondIcon[pond].Warning = "Boost " + ((decimal)My_info.Pond[pond].DO_BOOST / 10).ToString("#0.0");
                    }
                    else
                    {
                        PondIcon[pond].Warning = "";
                    }
                }

                // An out-of-service pond gets its unused data cleared and a fixed status. Unlike
                // the in-service path, this status is written even while communication info is on
                // screen.
                if (!PondConfig.Pond[pond].InService) // if out of service
                {
                    My_info.Pond[pond].CleanUnused();
                    PondIcon[pond].Status = "Out of service";
                }
                else //The pond is in service show highest alarm
                {

                    // NoAttachs ends true when the pond is a harvest buoy or when any of its 12
                    // attach states is above zero. Only when it stays false is " !No Attach!"
                    // appended to the status.
                    bool NoAttachs = false;
                    string StatusText;

                    //process buoy info
                    //first see if buoy communication is active
                    if (PondConfig.Pond[pond].HarvestBuoy)
                    {
                        NoAttachs = true;
                    }
                    else
                    {
                        for (int i = 0; i < 12; i++)
                            if (My_info.Pond[pond].get_AttachState(i) > 0)
                            {
                                NoAttachs = true;
                                break;
                            }
                    }

                    //Process priority info
                    //Check for higher priority alarms
                    bool MCritAlarm = My_info.BitInfo.priorityFoundBetween(My_info.Pond[pond].AL_Values.allbits, alarmPriorities.veryLow, alarmPriorities.critical);
                    //check for regular alarms
                    bool MAlarm = My_info.BitInfo.priorityFound(My_info.Pond[pond].AL_Values.allbits, alarmPriorities.alarm);
                    //check for regular warnings
                    bool MWarning = My_info.BitInfo.priorityFound(My_info.Pond[pond].AL_Values.allbits, alarmPriorities.warning);
                    //check for new alarms
                    bool MNewAlarm = (My_info.BitInfo.priorityNakCompare(My_info.Pond[pond].AL_Values.allbits, My_info.Pond[pond].AL_OK.allbits, alarmPriorities.critical) ||
                                        My_info.BitInfo.priorityNakCompare(My_info.Pond[pond].AL_Values.allbits, My_info.Pond[pond].AL_OK.allbits, alarmPriorities.alarm));

                    // Status is picked by first match in this order: service mode, critical alarm,
                    // alarm, seine, generator, new alarm, warning. MNewAlarm compares AL_Values
                    // against AL_OK at the critical and alarm priorities. Example: a pond with an
                    // alarm bit set while in seine mode shows "Alarm/Seine" rather than "Seine
                    // mode", because the alarm branch is tested first.
                    if (My_info.Pond[pond].Maintenance)
                    {
                        StatusText = "Service mode";
                    }
                    else if (MCritAlarm)
                    {
                        if (My_info.Pond[pond].Seine_Mode)
                            StatusText = "Alarm/Seine";
                        else if (My_info.Pond[pond].Generator)
                            StatusText = "Alarm/Generator";
                        else
                            StatusText = "Critical Alarm";
                    }
                    else if (MAlarm)
                    {
                        if (My_info.Pond[pond].Seine_Mode)
                            StatusText = "Alarm/Seine";
                        else if (My_info.Pond[pond].Generator)
                            StatusText = "Alarm/Generator";
                        else
                            StatusText = "Alarm";
                    }
                    else if (My_info.Pond[pond].Seine_Mode)
                    {
                        StatusText = "Seine mode";
                    }
                    else if (My_info.Pond[pond].Generator)
                    {
                        // With the generator on, a set warning shows "Alert" and no warning shows
                        // "Alert/Generator".
                        if (MWarning)
                            StatusText = "Alert";
                        else
                            StatusText = "Alert/Generator";
                    }
                    else if (MNewAlarm)
                    {
                        StatusText = "New Alarms";
                    }
                    else if (MWarning)
                    {
                        StatusText = "Alert";
                    }
                    else
                    {
                        StatusText = "";
                    }

                    if (!NoAttachs)
                    {
                        StatusText += " !No Attach!";
                    }

                    // StatusText is built in every case but only copied to the icon when
                    // communication info is not on screen.
                    if (!CommunicationInfoShown)
                        PondIcon[pond].Status = StatusText;
                }

                //These need not be continuously updated
                if(!panel1.Controls.Contains(PondIcon[pond]))
                    panel1.Controls.Add(PondIcon[pond]);


                string StringOut = "";
                //**************************************8
                PondIcon[pond].IsHarvestBuoy = PondConfig.Pond[pond].HarvestBuoy;
                // Parkpoints holds positions in scrolled-content coordinates. WinForms reports
                // AutoScrollPosition as zero or negative, so adding it gives the visible location
                // inside panel1. BumpView does the reverse subtraction on a drop point.
                Point P = Parkpoints[pond];
                P.X += panel1.AutoScrollPosition.X;  //adjust for scrolling
                P.Y += panel1.AutoScrollPosition.Y;
                PondIcon[pond].Location = P;
                PondIcon[pond].Pond_Name = PondConfig.Pond[pond].Name;


                // A communication error or maintenance shows the last DO as questionable in
                // yellow. Otherwise, a switched-off first buoy shows "--" in black for a harvest
                // buoy or "N.B" in red, and a normal reading resets the color and sets both raw
                // and dampened DO.
                if (My_info.Pond[pond].CommunicationError || My_info.Pond[pond].Maintenance)
                {
                    PondIcon[pond].DoQestion = My_info.Pond[pond].get_DO(0);
                    PondIcon[pond].DOColor = Color.Yellow;
                }
                else if (My_info.Pond[pond].Buoy1IsOff)
                {
                    //if buoy off
                    if (PondIcon[pond].IsHarvestBuoy)
                    {
                        PondIcon[pond].DOString = "--";
                        PondIcon[pond].DOColor = Color.Black;
                    }
                    else
                    {
                        PondIcon[pond].DOString = "N.B";
                        PondIcon[pond].DOColor = Color.Red;
                    }
                }
                else
                {
                    PondIcon[pond].DOColor = System.Drawing.SystemColors.ControlText;
                    PondIcon[pond].DO = My_info.Pond[pond].get_DO(0);
                    PondIcon[pond].DampenedDO = My_info.Pond[pond].get_DDO(0);
                }


                PondIcon[pond].TwoBuoy = PondConfig.Pond[pond].UseBuoy2;
                PondIcon[pond].UseCo2 = PondConfig.Pond[pond].CO2;
                // The second buoy follows the same pattern, but its questionable value is only
                // used when UseBuoy2 is set. A communication error without a second buoy falls
                // through to the Buoy2IsOff and normal branches.
                if (My_info.Pond[pond].CommunicationError && PondConfig.Pond[pond].UseBuoy2)
                {
                    PondIcon[pond].Do2Qestion = My_info.Pond[pond].get_DO(1);
                }
                else if (My_info.Pond[pond].Buoy2IsOff)
                {
                    PondIcon[pond].DO2String = "N.B";
                }
                else
                {
                    PondIcon[pond].DO2 = My_info.Pond[pond].get_DO(1);
                    PondIcon[pond].DampenedDO2 = My_info.Pond[pond].get_DDO(1);
                }

                PondIcon[pond].Norvizo = false; //Always current way

                if (CS)
                {  //deal with celsius testing
                    PondIcon[pond].Temperature = My_info.Pond[pond].get_Temp(0);
                    PondIcon[pond].Temperature2 = My_info.Pond[pond].get_Temp(1);
                }
                else
                {
                    // The offset is 320, ten times 32, with the same scaling on both sides.
                    // Example: a reading of 250 becomes 250*9/5 = 450, plus 320 = 770.
                    PondIcon[pond].Temperature = ((My_info.Pond[pond].get_Temp(0) * 9 / 5) + 320);
                    PondIcon[pond].Temperature2 = ((My_info.Pond[pond].get_Temp(1) * 9 / 5) + 320);
                }

                // Runs after the readouts are filled, so an out-of-service pond always ends with
                // "--" in the DO string and temperature label, whatever was set above.
                if (!PondConfig.Pond[pond].InService)
                {
                    PondIcon[pond].DOString = "--";
                    PondIcon[pond].TemperatureLabel.Text = "--";
                }
                //*********************************************
                //This is the loop for the aerators. Must be enable to have
                //it do anything
                //**********************************************
                for (int i = 0; i < 12; i++)
                {
                    // Only aerators enabled in the configuration get amps, indicators and
                    // tooltips; disabled ones are just flagged off in AeratorEnables. Zero amps
                    // shows "off". Otherwise amps are stored in tenths, so 123 shows "12.3", and
                    // the tooltip reads "On Hand" when the indicator is OnHand.
                    if (PondConfig.Pond[pond].get_EnabledAerators(i))
                    {
                        PondIcon[pond].AeratorEnables[i] = true;
                        if (My_info.Pond[pond].AeratorAmps(i) == 0)
                        {
                            StringOut = "off";
                            PondIcon[pond].SetAeratorToolTip(i, "");
                        }
                        else if (PondConfig.Pond[pond].get_EnabledAerators(i))
                        {
                            StringOut = (((double)My_info.Pond[pond].AeratorAmps(i)) / 10.0).ToString("0.0");
                            if (My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.OnHand)
                            {
                                PondIcon[pond].SetAeratorToolTip(i, "On Hand");
                            }
                            else
                            {
                                PondIcon[pond].SetAeratorToolTip(i, "");
                            }
                        }
                        else
                        {
                            StringOut = "---";
                            PondIcon[pond].SetAeratorToolTip(i, "");
                        }
                        PondIcon[pond].SetAmps(i, StringOut);
                        PondIcon[pond].SetIndicators(i, My_info.Pond[pond].Indicators(i));
                    }
                    else
                    {
                        PondIcon[pond].AeratorEnables[i] = false;
                    }
                }

                // Refresh comes last so the repaint picks up every property set above, including
                // the tooltip from SetTip and the hover text from GetPondHoverInfo.
                PondIcon[pond].ShowAeration(false);

                PondIcon[pond].SetTip(My_info.Pond[pond].get_DO24(0), My_info.Pond[pond].get_DO24(1), PondConfig.Pond[pond].Logging
                                        , My_info.Pond[pond].ActiveDDO);      //update tool tip

                PondIcon[pond].SetInfo(GetPondHoverInfo(pond));
                PondIcon[pond].Refresh();





                //************************************************************
                //else As in there is no pond configuration for the location
                //************************************************************
            }
            else
            {
                // A disabled slot has its configuration cleared and its icon disposed and set to
                // null. If the slot is enabled later, the null check at the top builds a fresh
                // PondView3D.
                PondConfig.Pond[pond].ClearAll();
                if(PondIcon[pond] != null)
                {
                    PondIcon[pond].Dispose();
                    PondIcon[pond] = null;
                }
            }
        }

        /// <summary>
        /// Reads the Celsius setting under the view lock and releases it, then holds Datalock[pond]
        /// for the whole refresh, so the two locks are never held at the same time here.
        /// </summary>
        public void UpdateSinglePond(int pond)
        {
            //***********************************88
            //This is the loop that adds each indavidual aeration icon
            //this makes the  3d graphical representaition of the  pond
            //*************************************



            //**************************************************************8***
            //only make visible if pond is enabled

            bool CS;
            lock (AwConfig.View.ThreadLock)
            {
                CS = AwConfig.View.Celsius;
            }

            lock (Datalock[pond])
            {
                UpdateSinglePond(pond, CS);
            }
        }

        /// <summary>
        /// Clears the spare slot 50, then shifts slots L+1 through 50 down by one. Example with L =
        /// 3: slot 3 receives slot 4, slot 4 receives slot 5, and so on until slot 49 receives the
        /// cleared slot 50. The list closes the gap and ends with an empty slot, after which both
        /// data files are saved and the view is redrawn.
        /// </summary>
        public void Deletelocation(int L)
        {
            //*****************************
            //Deletes selected location
            //*****************************
            lock (Datalock[50])
            {
                PondConfig.Pond[50].Enabled = false;
                PondConfig.Pond[50].Name = "";
                PondConfig.Pond[50].Aerator1 = "";
                PondConfig.Pond[50].Aerator2 = "";
                PondConfig.Pond[50].Aerator3 = "";
                PondConfig.Pond[50].Aerator4 = "";
                PondConfig.Pond[50].Aerator5 = "";
                PondConfig.Pond[50].Aerator6 = "";
                PondConfig.Pond[50].EA1 = false;
                PondConfig.Pond[50].EA2 = false;
                PondConfig.Pond[50].EA3 = false;
                PondConfig.Pond[50].EA4 = false;
                PondConfig.Pond[50].EA5 = false;
                PondConfig.Pond[50].EA6 = false;
                PondConfig.Pond[50].Buoy1 = "";
                PondConfig.Pond[50].Buoy2 = "";
                PondConfig.Pond[50].InService = false;
            }
            //Now reorder the forms
            for (int i = L; i < 50; i++)
                PondConfigurationCopy(i, i + 1);

            Saveponds();
            Savetempdata();

            UpdatePondView();

        }

        /// <summary>
        /// Handles an icon dropped at point L, where T is the dragged icon's Text holding its slot
        /// index. The drop point becomes a grid slot, the pond data moves there by shifting the
        /// slots in between, positions are recomputed, and everything is saved.
        /// </summary>
        public void BumpView(Point L, string T)
        {
            //*****************************
            //This is what deal's with the moving
            //of the icons
            //*****************************

            if (MultiBumpPrevent)
                return;

            // MultiBumpPrevent makes a second call return at once while this one runs; the flag is
            // cleared on both exit paths below.
            MultiBumpPrevent = true;

            // Subtracting the scroll offset turns the drop point back into content coordinates,
            // the same space that Parkpoints uses.
            L.X -= panel1.AutoScrollPosition.X;  //subtract scrolls
            L.Y -= panel1.AutoScrollPosition.Y;

            //*************************
            //'Here we deal the new pond forms
            int Lp = (int)(this.Width * .02);           //this deals with dynamic size of the window
            int RightMargin = (int)(this.Width * .02);
            if (this.panel1.VerticalScroll.Visible == true)
                RightMargin += 17;
            int Space = 25;
            int IconSize;

            lock (AwConfig.View.ThreadLock)
            {
                IconSize = AwConfig.View.PondIconSize;
            }

            // Computes columns per row from the window width and icon size. Example: Width 1000,
            // IconSize 200 and no vertical scrollbar give Lp = RightMargin = 20 and Ponds_per_line
            // = 1040/225 = 4. Then Space_between_forms = 960/4 = 240, OffsetByCenter = 40 and Top
            // = 40.
            int Ponds_per_line = (this.Width + (Lp + RightMargin)) / (IconSize + Space);

            int[] Colpoints = new int[Ponds_per_line];

            // Returning when no column fits avoids dividing by zero below. The guard flag is reset
            // before leaving.
            if (Ponds_per_line == 0)
            {
                MultiBumpPrevent = false;
                return;
            }

            int Space_between_forms = (this.Width - (Lp + RightMargin)) / Ponds_per_line;
            int OffsetByCenter = Space_between_forms - IconSize;

            int Top = Lp + (OffsetByCenter / 2);
            // With the example grid, a drop at (300, 300) gives X_grid = 340/240 = 1 and Y_grid =
            // 345/240 = 1, so New_loc = 4*1 + 1 = 5.
            int X_grid = (L.X + OffsetByCenter) / (Space_between_forms);
            int Y_grid = (L.Y + 5 + OffsetByCenter) / (Space_between_forms);
            int New_loc = (Ponds_per_line * Y_grid) + X_grid;

            // A drop past the last enabled pond moves it to the last enabled position.
            if (New_loc > (Totalpondforms() - 1))
                New_loc = (Totalpondforms() - 1);


            int Old_loc = System.Convert.ToInt32(T);

            // Slot 50 is scratch space. The dragged pond is parked there, the slots in between
            // shift one step toward the old position, and the parked pond is written into the new
            // one. Example: moving from Old_loc 2 to New_loc 5 copies 3 into 2, 4 into 3, 5 into
            // 4, then the parked pond into 5. Equal positions move nothing.
            PondConfigurationCopy(50, Old_loc);//put the one we removed from the line away

            if (New_loc > Old_loc)
            {
                for (int i = Old_loc; i < New_loc; i++)
                {
                    PondConfigurationCopy(i, i + 1);
                }
                PondConfigurationCopy(New_loc, 50);
            }

            if (New_loc < Old_loc)
            {
                for (int i = Old_loc; i > New_loc; i--)
                {
                    PondConfigurationCopy(i, i - 1);
                }
                PondConfigurationCopy(New_loc, 50);
            }

            // Sets each column's x position; with the example grid these are 40, 280, 520 and 760.
            for (int i = 0; i < Ponds_per_line; i++)
                Colpoints[i] = Lp + (Space_between_forms * i) + (OffsetByCenter / 2);

            //refigure the points
            for (int i = 0; i < 50; i++)
            {
                // Slot i goes to row i / Ponds_per_line and column i mod Ponds_per_line. In the
                // example, slot 5 is row 1, column 1, at (280, 1*240 + 40 = 280).
                int Parklines = (int)(i / Ponds_per_line);
                int Rowc = i - (Parklines * Ponds_per_line);
                Parkpoints[i].X = Colpoints[Rowc];
                Parkpoints[i].Y = (Parklines * (IconSize + OffsetByCenter)) + Top;
            }


            //Update our icons

            for (int i = 0; i < 50; i++)
            {
                // Only existing icons are moved; slots without an icon just keep their computed
                // park point.
                if (PondIcon[i] != null)
                {

                    Point P = Parkpoints[i];
                    P.X += panel1.AutoScrollPosition.X;  //adjust for scrolling
                    P.Y += panel1.AutoScrollPosition.Y;
                    PondIcon[i].Location = P;
                }
            }

            UpdatePondView();
            this.Invalidate();
            Saveponds();
            Savetempdata();
            MultiBumpPrevent = false;

        }

        /// <summary>
        /// Uses the same grid arithmetic as BumpView, without a drop, to fill Parkpoints for slots
        /// 0–49 from the current window width and icon size. It returns early, leaving Parkpoints
        /// unchanged, when no column fits.
        /// </summary>
        private void Calculatepoints()
        {

            //*************************
            //'Here we deal the new pond forms
            int Lp = (int)(this.Width * .02);           //this deals with dynamic size of the window
            int RightMargin = (int)(this.Width * .02);
            if (this.panel1.VerticalScroll.Visible == true)
                RightMargin += 17;
            int Space = 25;
            int IconSize;

            lock (AwConfig.View.ThreadLock)
            {
                IconSize = AwConfig.View.PondIconSize;
            }

            int Ponds_per_line = (this.Width + (Lp + RightMargin)) / (IconSize + Space);
            int[] Colpoints = new int[Ponds_per_line];

            if (Ponds_per_line == 0)
                return;

            int Space_between_forms = (this.Width - (Lp + RightMargin)) / Ponds_per_line;
            int OffsetByCenter = Space_between_forms - IconSize;

            int Top = Lp + (OffsetByCenter / 2);


            for (int i = 0; i < Ponds_per_line; i++)
                Colpoints[i] = Lp + (Space_between_forms * i) + (OffsetByCenter / 2);

            //refigure the points
            for (int i = 0; i < 50; i++)
            {
                int Parklines = (int)(i / Ponds_per_line);
                int Rowc = i - (Parklines * Ponds_per_line);
                Parkpoints[i].X = Colpoints[Rowc];
                Parkpoints[i].Y = (Parklines * (IconSize + OffsetByCenter)) + Top;
            }

        }

        /// <summary>
        /// Counts enabled slots among 0–49; BumpView uses the count to cap the drop position.
        /// </summary>
        private int Totalpondforms()
        {
            int Ponds = 0;

            for (int i = 0; i < 50; i++)
            {
                if (PondConfig.Pond[i].Enabled)
                    Ponds++;
            }
            return Ponds;
        }


        /// <summary>
        /// Copies one slot's configuration and display data into another through CopyOut and
        /// CopyIn. It holds the destination lock, then the source lock. C# locks are re-entrant, so
        /// calling it with to equal to from does not block.
        /// </summary>
        private void PondConfigurationCopy(int to, int from)
        {
            lock (Datalock[to])
            {
                lock (Datalock[from])
                {
                    PondConfig.Pond[to].CopyIn = PondConfig.Pond[from].CopyOut;
                    My_info.Pond[to].CopyIn = My_info.Pond[from].CopyOut;
                }
            }
        }

        /// <summary>
        /// Returns the lowest disabled slot index. When all 50 slots are enabled it returns 4095
        /// (0xfff), which lies outside 0–49, so a caller must tell that value apart from a real
        /// slot.
        /// </summary>
        private int findemptyconfig()
        {
            //return first half empty locations
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    if (!PondConfig.Pond[i].Enabled)
                    {
                        return i;
                    }
                }
            }
            return 0xfff; //catch
        }

        /// <summary>
        /// Stops at the first enabled slot, holding each slot's lock only while testing it.
        /// </summary>
        private bool IsEnabledPonds()
        {
            //returns true if any of the pond controllers are enabled
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    if (PondConfig.Pond[i].Enabled)
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// Setting CommunicationInfoShown first keeps UpdateSinglePond from overwriting the Warning
        /// and Status written here. Radio mode and RN are only read for firmware 2092 or later, so
        /// older units show "NA : RN NA". Any exception for a pond is swallowed and leaves that
        /// pond's remaining text unchanged.
        /// </summary>
        private void ShowCommunicationInfo()
        {
            CommunicationInfoShown = true;

            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    if (PondConfig.Pond[i].Enabled)
                    {
                        if (PondIcon[i] != null)
                        {
                            try
                            {
                                string RfModeString = "NA";
                                string RnString = "NA";
                                if (My_info.Pond[i].FirmWare >= 2092)
                                {
                                    RnString = My_info.Pond[i].RfRn.ToString();
                                    switch (My_info.Pond[i].RfMode)
                                    {
                                        case RfModes.Node:
                                            RfModeString = "--Node--";
                                            break;
                                        case RfModes.Repeater:
                                            RfModeString = "Repeater";
                                            break;
                                        default:
                                            RfModeString = "...";
                                            break;
                                    }
                                }

                                PondIcon[i].Warning = RfModeString + " : RN " + RnString;
                                PondIcon[i].Status = "Poll: " + My_info.Pond[i].PollPercent.ToString() + " %";
                            }
                            catch
                            {}
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the flag before UpdatePondView lets the alarm-based warning and status text be
        /// written again.
        /// </summary>
        private void HideCommunicationInfo()
        {
            CommunicationInfoShown = false;
            UpdatePondView();
        }



        /// <summary>
        /// For each enabled pond with an icon, loads WebPicturePath plus the built file name plus
        /// ".png" as the graph image. Reading the bytes first and decoding from a MemoryStream
        /// leaves no open handle on the image file. A missing or unreadable image turns the graph
        /// off for that pond only.
        /// </summary>
        private void ShowQuickChart()
        {
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    if (PondConfig.Pond[i].Enabled)
                    {
                        if (PondIcon[i] != null)
                        {
                            try
                            {
                                PondIcon[i].GraphImage = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(WebPicturePath + PondFileNameBuilder.BuildName(PondConfig.Pond[i].Name) + ".png"))); // libgdiplus would take the '\' path literally
                                PondIcon[i].ViewGraph = true;
                                PondIcon[i].Renew();
                            }
                            catch
                            {
                                PondIcon[i].ViewGraph = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the graph view off for every enabled pond's icon and redraws it with aeration
        /// hidden.
        /// </summary>
        private void CloseQuickChart()
        {
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    if (PondConfig.Pond[i].Enabled)
                    {
                        if (PondIcon[i] != null)
                        {
                            PondIcon[i].ViewGraph = false;
                            PondIcon[i].ShowAeration(false);
                            PondIcon[i].Renew();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The backup copy is written only after the main temp file saves, so a failed main write
        /// leaves the previous backup as it was.
        /// </summary>
        public void Savetempdata()
        {
            //backup save
            if (SaveTemp(Home.TempFilePath))
            {
                SaveTemp(Home.TempFileBackupPath);
            }

        }

        /// <summary>
        /// Writes 50 consecutive blocks of DispInfo.SizeOfSingle() bytes, one per slot, then an
        /// 8-byte CRC of those blocks in BitConverter's machine byte order. Each slot is copied
        /// under its own lock, so every block is consistent on its own, though blocks may be taken
        /// at different moments.
        /// </summary>
        private bool SaveTemp(string FileName)
        {
            //Save the display data of all ponds to the temp file


            //Construct an array
            byte[] SaveData = new byte[((50 * DispInfo.SizeOfSingle()) + 8)];
            byte[] PondArray = new byte[DispInfo.SizeOfSingle()];


            CRC crc = new CRC(0xffff);
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    Buffer.BlockCopy(My_info.ArrayFromStructSingle(i), 0, PondArray, 0, DispInfo.SizeOfSingle());
                    Buffer.BlockCopy(PondArray, 0, SaveData, i * DispInfo.SizeOfSingle(), DispInfo.SizeOfSingle());
                }
            }

            UInt64 CRCSum = crc.crctable(SaveData, 0, (50 * DispInfo.SizeOfSingle()));

            Buffer.BlockCopy(BitConverter.GetBytes(CRCSum), 0, SaveData, (50 * DispInfo.SizeOfSingle()), 8);


            if (!Directory.Exists(Path.GetDirectoryName(FileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));

            try
            {
                // Returns true only when the write completes; any exception is reported through
                // PrintStatus and returns false.
                File.WriteAllBytes(FileName, SaveData);

                return true;
            }
            catch
            {
                PrintStatus("Error saving temp configuration");
                return false;
            }

        }

        /// <summary>
        /// LoadTempData returns true on failure, so the backup is only read when the main file
        /// fails. The message then tells whether the backup worked.
        /// </summary>
        private void Readtempdata()
        {
            //Test read for the temporary display data file

            if (LoadTempData(Home.TempFilePath))
            {
                //Main file load failed, try the backup
                if (LoadTempData(Home.TempFileBackupPath))
                {
                    PrintStatus("No status backup file found");
                    //Both failed
                }
                else
                {
                    PrintStatus("Status backup file used");
                    //backup file worked
                }
            }

        }

        /// <summary>
        /// Returns true on failure and false on success, the reverse of RetrieveMainPondFile. The
        /// CRC over the 50 blocks is checked before the exact length. If the file is too short, the
        /// CRC or stored-sum read throws and the catch reports failure.
        /// </summary>
        private bool LoadTempData(string FileName)
        {
            //***************************************
            CRC crc = new CRC(0xffff);
            byte[] SaveData;
            try
            {
                SaveData = File.ReadAllBytes(FileName);

                ulong CalculatedCrc = crc.crctable(SaveData, 0, (50 * DispInfo.SizeOfSingle()));
                ulong StoredCrc = BitConverter.ToUInt64(SaveData, (50 * DispInfo.SizeOfSingle()));

                if (CalculatedCrc != StoredCrc)
                {
                    return true;
                }

                //Valid crc so build file
                byte[] PondArray = new byte[DispInfo.SizeOfSingle()];

                // Extra bytes after the stored sum would still pass the CRC check, so the length
                // must equal exactly 50 blocks plus 8.
                if (SaveData.Length != ((50 * DispInfo.SizeOfSingle()) + 8))
                {
                    return true;
                }

                for (int i = 0; i < 50; i++)
                {
                    Buffer.BlockCopy(SaveData, i * DispInfo.SizeOfSingle(), PondArray, 0, DispInfo.SizeOfSingle());
                    lock (Datalock[i])
                    {
                        My_info.FillFromArraySingle(PondArray, i);
                    }
                }
            }
            catch
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// As with the temp data, the backup pond file is written only after the main one saves.
        /// </summary>
        public void Saveponds()
        {
            //backup save
            if (SavePondFile(Home.PondFilePath))
            {
                SavePondFile(PondBackupFilePath);
            }
        }

        /// <summary>
        /// Each slot gets a fixed 1024-byte block holding PondConfig.SizeOfSingle() bytes followed
        /// by zeros, then an 8-byte CRC over all 51,200 block bytes. The fixed block size keeps
        /// every slot at offset i*1024 whatever the config size is.
        /// </summary>
        private bool SavePondFile(string FileName)
        {
            //write the configuration info of all the pond config's
            //*****************************************************************************
            //Static data for the config file below
            int SizeOfEC = PondConfig.SizeOfSingle();
            int BufferSize = 1024;

            //make out data string to write to file
            byte[] SaveData = new byte[((50 * BufferSize) + 8)];



            //******************************
            //The next part of this copies the configuration of all ponds into the buffer
            CRC crc = new CRC(0xffff);
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    Buffer.BlockCopy(PondConfig.Pond[i].CopyOut, 0, SaveData, (i * BufferSize), SizeOfEC);
                }
            }

            UInt64 CRCSum = crc.crctable(SaveData, 0, (50 * BufferSize));

            Buffer.BlockCopy(BitConverter.GetBytes(CRCSum), 0, SaveData, (50 * BufferSize), 8);

            if (!Directory.Exists(Path.GetDirectoryName(FileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));

            try
            {
                File.WriteAllBytes(FileName, SaveData);
                return true;
            }
            catch
            {
                PrintStatus("Error saving pond configuration");
                return false;
            }

        }

        /// <summary>
        /// RetrieveMainPondFile returns true on success; the backup file is tried only when the
        /// main file fails.
        /// </summary>
        private void Readponds()
        {
            //Reads in pond configuration for all ponds file... BackupPondFile
            if (!RetrieveMainPondFile(Home.PondFilePath))
            {
                //main file load failed,... try the backup file
                if (RetrieveMainPondFile(Home.PondBackupFilePath))
                {
                    PrintStatus("Pond backup file used");
                    //main file failed but backup files corrected it
                }
                else
                {
                    PrintStatus("No pond backup file found");
                    //both file failed
                }
            }

        }

        /// <summary>
        /// Returns true on success. The file must be exactly 51,208 bytes with a matching CRC. The
        /// first SizeOfEC bytes of each slot's 1024-byte block go to CopyIn under that slot's lock,
        /// and any exception counts as failure. First setup also uses this to import a chosen file.
        /// </summary>
        private bool RetrieveMainPondFile(string FileName)
        {
            //Rebuild structure from buffer
            int SizeOfEC = PondConfig.SizeOfSingle();   //use the normal one
            int BufferSize = 1024;

            try
            {
                CRC crc = new CRC(0xffff);
                byte[] SaveData = File.ReadAllBytes(FileName);

                UInt64 CalculatedCrc = crc.crctable(SaveData, 0, (50 * BufferSize));
                UInt64 StoredCrc = BitConverter.ToUInt64(SaveData, (50 * BufferSize));

                if (CalculatedCrc != StoredCrc)
                {
                    return false;
                }

                //Valid crc so build file
                byte[] PondArray = new byte[SizeOfEC];

                if (SaveData.Length != ((50 * BufferSize) + 8))
                {
                    return false;
                }

                for (int i = 0; i < 50; i++)
                {
                    Buffer.BlockCopy(SaveData, (i * BufferSize), PondArray, 0, SizeOfEC);
                    lock (Datalock[i])
                    {
                        PondConfig.Pond[i].CopyIn = PondArray;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Captures the current window geometry into AwConfig first, then saves under
        /// ConfigurationLock. The backup is made only after a successful save.
        /// </summary>
        public void Saveconfiguration()
        {
            UpdateViewInfo();

            if (!Directory.Exists(Path.GetDirectoryName(ConfigFilePath)))
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));

            lock (ConfigurationLock)
            {
                if (!dbConfig.Save())
                {
                    PrintStatus("Error saving configuration");
                }
                else
                {
                    if (!dbConfig.Backup())
                    {
                        PrintStatus("Error saving backup configuration");
                    }
                }
            }
        }

        /// <summary>
        /// Records into AwConfig.View, under its lock, the sizes and positions of the home form and
        /// its child views, the maximized state, the running assembly's version parts and the
        /// vertical scroll value (0 when no scrollbar shows).
        /// </summary>
        private void UpdateViewInfo()
        {
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.Sizes.Home = this.Size;
                AwConfig.View.Locations.Home = this.Location;

                AwConfig.View.Sizes.PondHome = Pond_home.Size;
                AwConfig.View.Locations.PondHome = Pond_home.Location;

                AwConfig.View.Sizes.SetPoint = Pond_home.SetPointsForm.Size;
                AwConfig.View.Locations.SetPoint = Pond_home.SetPointsForm.Location;

                AwConfig.View.Sizes.Graph = Pond_home.GraphView.Size;
                AwConfig.View.Locations.Graph = Pond_home.GraphView.Location;

                AwConfig.View.Sizes.AmpsGraph = Pond_home.AmpsGraphView.Size;
                AwConfig.View.Locations.AmpsGraph = Pond_home.AmpsGraphView.Location;

                if (this.WindowState == FormWindowState.Maximized)
                {
                    AwConfig.View.HomeMaximized = true;
                }
                else
                {
                    AwConfig.View.HomeMaximized = false;
                }

                AwConfig.View.Version.Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
                AwConfig.View.Version.Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                AwConfig.View.Version.Build = Assembly.GetExecutingAssembly().GetName().Version.Build;
                AwConfig.View.Version.Revision = Assembly.GetExecutingAssembly().GetName().Version.Revision;

                if (panel1.VerticalScroll.Visible)
                    AwConfig.View.ScrollPosition = panel1.VerticalScroll.Value;
                else
                    AwConfig.View.ScrollPosition = 0;
            }
        }

        /// <summary>
        /// Loads the configuration database and handles each load state. A valid store, or one
        /// imported from the old format, loads its values and returns; corrupt or unwritable files
        /// exit the process with code 1. Only an empty store with no old config falls through to
        /// the first-setup dialog, which chooses between the wizard, a pond-file import and default
        /// ponds.
        /// </summary>
        private void Readconfiguration(SplashBox Aboutbox)
        {
            //Read's configuration file, and launches the first setup form if needed

            dbConfig.dbFileName = NewConfigFilePath;
            dbConfig.dbFileNameBackup = NewConfigFileBackupPath;

            dbConfig.dbStates readState = dbConfig.Init<AwConfig>();

            switch (readState)
            {
                case dbConfig.dbStates.empty:

                    //old version
                    if (ReadOldConfig(ConfigFilePath) || ReadOldConfig(ConfigFileBackupPath))
                    {
                        dbConfig.Import(MyOldConfig);
                        AwConfig.DbVersion.version = "1.00";  //must be there or db won't be written back
                        dbConfig.Save();  //must save after setting, otherwise we won't know this is a new config
                        PrintStatus("Configuration imported");
                        LoadConfigValues();
                        return;
                    }
                    else
                    {
                        //clean new default install
                        dbConfig.Save();
                        // A fresh install saves the defaults, loads them, then breaks out of the
                        // switch to run first setup below.
                        LoadConfigValues();
                    }
                    break;

                case dbConfig.dbStates.valid:
                case dbConfig.dbStates.validBackup:

                    if (readState == dbConfig.dbStates.validBackup)
                    {
                        PrintStatus("Configuration backup used");
                    }

                    // Loads the stored values. An empty DbVersion afterwards marks a config from
                    // before versioning, which is stamped "1.00", merged with any old-format file,
                    // and saved at once.
                    dbConfig.Load(false);
                    if (AwConfig.DbVersion.version == "")   //this will only be empty if config was loaded from file and missing the DB version... as should happen exactly once
                    {
                        //version 2.0 0r under
                        AwConfig.DbVersion.version = "1.00";  //set this here so it will know to save back

                        if (ReadOldConfig(ConfigFilePath) || ReadOldConfig(ConfigFileBackupPath))
                        {
                            dbConfig.Import(MyOldConfig);
                        }

                        dbConfig.Save();  //save immediately after all imports in case program is closed immediately after import
                        PrintStatus("Configuration imported");
                    }

                    LoadConfigValues();
                    return;

                // A corrupt configuration or an unwritable one cannot be used, so the process
                // exits with code 1 after telling the user.
                case dbConfig.dbStates.corrupt:
                    XtraMessageBox.Show("AerWare configuration files are corrupt, please contact support.");
                    Environment.Exit(1);
                    return;

                case dbConfig.dbStates.fileIO:
                    XtraMessageBox.Show("AerWare configuration files are write protected, please contact support.");
                    Environment.Exit(1);
                    return;
            }

            FirstSetup.StartPosition = FormStartPosition.CenterScreen;
            FirstSetup.ShowDialog();

            using (StartupWizard StartWizard = new StartupWizard(this))
            {
                // Fades out and closes the splash box before the modal wizard opens. Cancelling
                // builds default ponds; otherwise the count from spinEdit1 is passed to
                // CreateNewConfigs.
                if (FirstSetup.Wizard)
                {
                    //This part launches the startup Wizard
                    Aboutbox.FadeOut(0.05);   //Fade out due to modal form
                    Aboutbox.CloseDown();

                    DialogResult Sr;
                    Sr = StartWizard.ShowDialog();

                    if (Sr == DialogResult.Cancel)
                    {
                        //Backup
                        //Create 50 ponds and cancel function
                        this.CreateNewConfigs();
                    }
                    else
                    {
                        this.CreateNewConfigs((int)StartWizard.spinEdit1.Value);
                    }
                }
                else if (FirstSetup.Import)
                {
                    //import function here
                    if (RetrieveMainPondFile(FirstSetup.FileName))
                    {
                        XtraMessageBox.Show("Import successful.");
                        Saveponds();
                    }
                    else
                    {
                        // When the chosen file fails, the user is asked to retry and shown an .ini
                        // file dialog, repeating until they answer No or a file passes
                        // RetrieveMainPondFile. Ponds are saved only after a success.
                        OpenFileDialog Configurationdialog = new OpenFileDialog();
                        Configurationdialog.FileName = "QuarozaConfiguration";
                        Configurationdialog.Filter = "Configuration (*.ini)|*.ini";

                        bool Imported = false;
                        while (XtraMessageBox.Show("", "Import failed. Try again?", MessageBoxButtons.YesNo) != DialogResult.No)
                        {
                            if (Configurationdialog.ShowDialog() == DialogResult.OK && RetrieveMainPondFile(Configurationdialog.FileName))
                            {
                                Imported = true;
                                break;
                            }
                        }

                        if (Imported)
                        {
                            XtraMessageBox.Show("Import successful.");
                            Saveponds();
                        }
                    }
                }
                else
                {
                    //We cancel the wizard... then we only make 50 ponds
                    this.CreateNewConfigs();
                }
            }
        }

        /// <summary>
        /// Deserializes into the shared MyOldConfig under ConfigurationLock. Returns false if the
        /// file cannot be read or DeSerialize rejects it.
        /// </summary>
        private bool ReadOldConfig(string FileName)
        {
            lock (ConfigurationLock)
            {
                try
                {
                    byte[] SaveData = File.ReadAllBytes(FileName);

                    if (!MyOldConfig.DeSerialize(SaveData))
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Only checks a file: it deserializes into a local ConfigSaver that is then dropped, so no
        /// configuration state changes.
        /// </summary>
        private bool ImportedConfigIsGood(string FileName)
        {
            ConfigSaver MyConfig = new ConfigSaver();

            try
            {
                byte[] SaveData = File.ReadAllBytes(FileName);

                if (!MyConfig.DeSerialize(SaveData))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
