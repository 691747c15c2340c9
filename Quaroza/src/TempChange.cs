/*
 * GetInformation stores the pond index and reads the calibration block. Write_Click converts the
 * two offsets back into tenths of a degree Celsius, writes the block, then reads it again to check
 * that the controller kept the values. Settings holds the block from the last read and is changed
 * in place before writing, so Write_Click needs a successful read to have happened first. Offsets
 * are shown in whichever unit ScreenParts.Celsius selects.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Temperature calibration of a controller's two buoys (ZALNENO.TempAdjust). Each buoy has a
    /// signed offset in tenths of a degree Celsius, which is the part written back, and the
    /// temperature the controller now measures, shown for reference.
    /// </summary>
    public class TempChange : Form
    {
        private readonly Home MP;
        private int CurrentID;
        private ZALNENO.TempAdjust Settings;
        private readonly Label[] measured = { ScreenParts.Label(""), ScreenParts.Label("") };
        private readonly NumericUpDown[] offset = { ScreenParts.Number(-20, 20, 1), ScreenParts.Number(-20, 20, 1) };
        private readonly Label unit = ScreenParts.Label("");

        public TempChange(Home mp)
        {
            MP = mp;
            Button write = ScreenParts.Button("Write", Write_Click);
            Button close = ScreenParts.Button("Close", null);
            close.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Temperature calibration", 380, 170, write, close);
            CancelButton = close;
            ScreenParts.Row(table, "", ScreenParts.Label("Buoy 1"), ScreenParts.Label("Buoy 2"));
            ScreenParts.Row(table, "Measured", measured[0], measured[1]);
            ScreenParts.Row(table, "Offset", offset[0], offset[1], unit);
        }

        public bool GetInformation(int id)
        {
            CurrentID = id;
            lock (MP.Datalock[id])
                Text = MP.PondConfig.Pond[id].Name + " temperature calibration";
            return ReadAdjust();
        }

        /// <summary>Degrees per tenth of a degree Celsius in the unit shown.</summary>
        private static decimal Scale()
        {
            // In Fahrenheit a tenth of a Celsius degree is 0.18 °F, so a stored 15 shows as 2.7
            // °F, or as 1.5 °C.
            return ScreenParts.Celsius() ? 0.1m : 0.18m;
        }

        private bool ReadAdjust()
        {
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Read26x0<ZALNENO.TempAdjust>(CurrentID));
            if (!info.Result)
            {
                MessageBox.Show(info.Info);
                return false;
            }
            Settings = (ZALNENO.TempAdjust)info.data;
            unit.Text = ScreenParts.Celsius() ? "°C" : "°F";
            for (int i = 0; i < 2; i++)
            {
                measured[i].Text = ScreenParts.Temperature((short)Settings.RealTemp[i].Value);
                // The stored ushort is cast to short so that a negative offset reads back as
                // negative before scaling.
                ScreenParts.Set(offset[i], (short)Settings.Temp[i].Value * Scale());
            }
            return true;
        }

        private void Write_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 2; i++)
                Settings.Temp[i].Value = (ushort)(short)Math.Round(offset[i].Value / Scale());
            // written keeps the block that was sent. ReadAdjust then sets Settings to the data
            // from the new read, and the two are compared.
            ZALNENO.TempAdjust written = Settings;
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0(CurrentID, Settings));
            if (!info.Result)
            {
                MessageBox.Show(info.Info);
                return;
            }
            // No message is shown here when the read-back itself fails, because ReadAdjust has
            // already shown its error.
            if (ReadAdjust() && !Settings.AreCalibrationSettingsEqual(written))
                MessageBox.Show("Box did not accept the calibration.");
        }
    }
}
