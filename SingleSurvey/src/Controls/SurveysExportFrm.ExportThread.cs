/*
 * Exports survey records to delimited text files from a worker thread, sending each form call that
 * is wrapped in Invoke to the UI thread. The survey list, the marked-only flag and the target path
 * come from GetExportOptions. chkOneFile then selects between one file per survey in the
 * txtSavePath folder and a single file that holds every survey. Each survey's .svy file is read
 * whole and walked in order: heading, attitude and satellite records only update a shared array of
 * field strings, while each sounding or track record turns that array into one row in
 * exportConfig.Order. ReportProgress, ShowExportResult and ExportFinished report the run, and
 * isExporting is true for its whole length.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Runs the whole export. cancelExport is reset at the start and polled between surveys and
        /// between records. isExporting stays true until the last statement, after ExportFinished
        /// has run.
        /// </summary>
        private void ExportThreadFun()
        {
            // Files and OnlyMark are filled by GetExportOptions. saveFile is the single-file
            // target, and in per-file mode it is rebuilt for each survey.
            string[] Files = null;
            bool OnlyMark = true;
            string saveFile = "";
            // Resetting before any loop starts means a cancel left over from an earlier run does
            // not stop this one.
            this.cancelExport = false;
            this.isExporting = true;
            // Invoke blocks until the delegate has finished on the UI thread, so the out
            // parameters are already set when the loops below read Files.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.GetExportOptions(out Files, out OnlyMark, out saveFile);
                }));
            }
            // Any exception from creating a file, reading a survey or formatting a value ends the
            // whole export, and the catch turns it into ShowExportResult(false).
            try
            {
                // Unchecked writes one output file per survey, each with its own header row.
                // Checked writes every survey into saveFile under a single header.
                if (this.chkOneFile.Checked == false)
                {
                    for (int i = 0; i < Files.Length; i++)
                    {
                        // The folder path and survey name are joined with a backslash, so
                        // txtSavePath should not end with one.
                        saveFile = this.txtSavePath.Text + "\\" + Files[i] + this.fileExtension;
                        // Passing false for append replaces any existing file of that name.
                        // Encoding.UTF8 writes a byte order mark at the start of the file.
                        using (StreamWriter sw = new StreamWriter(saveFile, false, Encoding.UTF8))
                        {
                            // Joins every lstAttIndex item with flex and puts no separator after
                            // the last one. For example, items A, B, C with ';' give "A;B;C".
                            for (int j = 0; j < this.lstAttIndex.Items.Count; j++)
                            {
                                if (j < this.lstAttIndex.Items.Count - 1)
                                    sw.Write(this.lstAttIndex.Items[j].ToString() + this.exportConfig.flex);
                                else
                                    sw.Write(this.lstAttIndex.Items[j].ToString());
                            }
                            // The header row is finished before the cancel check, so each file
                            // that gets created holds at least its header.
                            sw.Write(sw.NewLine);
                            // Leaves the survey loop, and the using block closes the file written
                            // so far.
                            if (this.cancelExport)
                                break;

                            // Survey data is always read from the data folder, whatever output
                            // location was chosen.
                            string filename = this.GetDataFolder() + "\\" + Files[i] + ".svy";
                            SurveyFile fr = new SurveyFile();
                            // When Open returns false the survey gets no data rows, but its
                            // progress is still reported below.
                            if (fr.Open(filename, OpenMode.Single))
                            {
                                // The whole survey is loaded at once, and records are handled in
                                // stored order, which the carry-forward, speed and azimuth logic
                                // depend on.
                                object[] records = (object[])fr.ReadAll();
                                // attrs is indexed by casting a RecordAttr column to int, and
                                // slot 19 holds the depth difference. The array lives for the whole
                                // survey, so heading, roll/pitch/heave and satellite values carry
                                // forward onto every later sounding or track row until they are
                                // overwritten or set back to null.
                                string[] attrs = new string[20];
                                // Index numbers the written rows from 1 within each survey.
                                // Records dropped by the marked-only filter do not use up a
                                // number.
                                int Index = 1;
                                // Slot 0 is the only slot set up front, so a column whose
                                // RecordAttr casts to 0 is always written as an empty field.
                                attrs[0] = "";
                                // A default DateTime in sampleTime means no sounding or track
                                // record has been seen yet. ht and rt keep the default until a
                                // heading or RPH record arrives, so the staleness checks below
                                // find a huge gap and clear those slots after every row.
                                DateTime sampleTime = new DateTime();
                                DateTime ht = new DateTime();
                                DateTime rt = new DateTime();
                                // x1 and y1 hold the previous record's east and north for the
                                // speed; b1 and l1 hold its B and L for the azimuth.
                                double x1 = 0;
                                double y1 = 0;
                                double b1 = 0;
                                double l1 = 0;
                                foreach (object ri1 in records)
                                {
                                    if (this.cancelExport)
                                        break;
                                    // The types are compared exactly, so only these five types are
                                    // handled. Any other record type, a derived one included,
                                    // passes through without effect.
                                    Type type = ri1.GetType();
                                    if (type == typeof(HeadingInfo))
                                    {
                                        HeadingInfo hi = (HeadingInfo)ri1;
                                        // The heading stays in attrs[14] for the following rows,
                                        // and ht keeps its time for the 2000 ms staleness check.
                                        attrs[14] = hi.Heading.ToString("0.0");
                                        ht = hi.Time;
                                    }
                                    else if (type == typeof(RPHInfo))
                                    {
                                        RPHInfo ri = (RPHInfo)ri1;
                                        // Roll, pitch and heave are held the same way, and rt
                                        // keeps their time for the 1000 ms check.
                                        attrs[11] = ri.Roll.ToString("0.0");
                                        attrs[12] = ri.Pitch.ToString("0.0");
                                        attrs[13] = ri.Heave.ToString("0.0");
                                        rt = ri.Time;
                                    }
                                    else if (type == typeof(SingleRecord))
                                    {
                                        SingleRecord sr = (SingleRecord)ri1;
                                        // The current Index is written into this row, and it is
                                        // incremented only after the row has been built.
                                        attrs[1] = Index.ToString();
                                        attrs[2] = sr.SampleNorth.ToString("0.000");
                                        attrs[3] = sr.SampleEast.ToString("0.000");
                                        attrs[4] = sr.WaterHeight.ToString("0.000");
                                        // Latitude and longitude are formatted in the display
                                        // coordinate unit, and the last argument tells FormatAngle
                                        // which of the two it is handling.
                                        attrs[7] = this.FormatAngle(sr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                                        attrs[8] = this.FormatAngle(sr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                                        attrs[9] = sr.Height.ToString("0.000");
                                        attrs[5] = sr.SampleDepthH.ToString("0.000");
                                        attrs[6] = sr.SampleDepthL.ToString("0.000");
                                        // For example, a SampleDepthL of 12.345 and a SampleDepthH
                                        // of 12.300 give "0.045". Only sounding records set slots
                                        // 5, 6 and 19, so track rows repeat the last sounding's
                                        // depths, or leave them empty if no sounding has come yet.
                                        attrs[19] = (sr.SampleDepthL - sr.SampleDepthH).ToString("0.000");
                                        attrs[10] = this.FormatTime(sr.Time);
                                        // On the first sounding or track record of a survey there
                                        // is no earlier position, so speed is empty. Heading is
                                        // also empty unless a heading record has already filled
                                        // it.
                                        if (sampleTime == new DateTime())
                                        {
                                            attrs[15] = "";
                                            if (attrs[14] == null)
                                                attrs[14] = "";
                                        }
                                        else
                                        {
                                            // Speed is measured from the previous record's time
                                            // and east/north to this record. The azimuth between
                                            // the two B/L pairs stands in for the heading only
                                            // when no heading value is held.
                                            attrs[15] = this.CalcSpeed(sampleTime, x1, y1, sr.Time, sr.SampleEast, sr.SampleNorth).ToString("0.000");
                                            if (attrs[14] == null)
                                                attrs[14] = this.CalculateAzimuth(b1, l1, sr.SampleB, sr.SampleL).ToString("0.000");
                                        }
                                        // The previous position is updated before the marked-only
                                        // filter. As a result, the next row's speed and azimuth
                                        // are measured from the record just before it, even if
                                        // that record was not written.
                                        sampleTime = sr.Time;
                                        y1 = sr.SampleNorth;
                                        x1 = sr.SampleEast;
                                        b1 = sr.SampleB;
                                        l1 = sr.SampleL;
                                        // In marked-only mode a sounding is written only when bit
                                        // value 4 of SampleQuality is set: a quality of 5 (4+1)
                                        // passes, while 3 does not. The continue also skips the
                                        // staleness checks, so held heading and attitude outlive
                                        // filtered records.
                                        if (OnlyMark && ((int)sr.SampleQuality & 4) == 0)
                                            continue;

                                        string line = "";
                                        // The column order comes from exportConfig.Order. The
                                        // header row comes from lstAttIndex, so the two lists must
                                        // describe the same columns in the same order.
                                        RecordAttr[] ra = this.exportConfig.Order;
                                        // A null slot still gets its separator, so every row has
                                        // as many fields as Order. For example, columns 1, 14 and
                                        // 15 with no heading and speed "1.250" build "7,,1.250,".
                                        for (int k = 0; k < ra.Length; k++)
                                        {
                                            if (attrs[(int)ra[k]] != null)
                                                line = line + attrs[(int)ra[k]];
                                            line = line + this.exportConfig.flex.ToString();
                                        }
                                        // The line can only be empty when Order has no columns,
                                        // because every column adds at least a separator.
                                        if (line != string.Empty)
                                        {
                                            // This drops the one trailing separator. For example,
                                            // columns 1, 2, 3 with ',' build "7,100.000,200.000,"
                                            // and are written as "7,100.000,200.000". Only one
                                            // character is removed, so this relies on flex
                                            // being a single character.
                                            line = line.Remove(line.Length - 1);
                                            sw.WriteLine(line);
                                        }
                                        Index++;

                                        // These checks run after the row has been written. A
                                        // heading more than 2000 ms from this record, in either
                                        // direction, is dropped so later rows fall back to the
                                        // azimuth. For example, with a heading at 0 s and a record
                                        // at 2.5 s, the gap is 2500 ms: this row still shows the
                                        // heading, and the next row computes the azimuth.
                                        TimeSpan sp = sr.Time.Subtract(ht);
                                        if (Math.Abs(sp.TotalMilliseconds) > 2000)
                                            attrs[14] = null;
                                        sp = sr.Time.Subtract(rt);
                                        // Attitude uses the tighter 1000 ms window. Once cleared,
                                        // roll, pitch and heave print as empty fields until the
                                        // next RPH record.
                                        if (Math.Abs(sp.TotalMilliseconds) > 1000)
                                        {
                                            attrs[11] = null;
                                            attrs[12] = null;
                                            attrs[13] = null;
                                        }
                                    }
                                    else if (type == typeof(TrackRecord))
                                    {
                                        // Track records fill the same position, height, time,
                                        // speed and heading slots as soundings, but set no depth
                                        // slots.
                                        TrackRecord tr = (TrackRecord)ri1;
                                        attrs[1] = Index.ToString();
                                        attrs[2] = tr.SampleNorth.ToString("0.000");
                                        attrs[3] = tr.SampleEast.ToString("0.000");
                                        attrs[4] = tr.WaterHeight.ToString("0.000");
                                        attrs[7] = this.FormatAngle(tr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                                        attrs[8] = this.FormatAngle(tr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                                        attrs[9] = tr.Height.ToString("0.000");
                                        attrs[10] = this.FormatTime(tr.Time);
                                        if (sampleTime == new DateTime())
                                        {
                                            attrs[15] = "";
                                            if (attrs[14] == null)
                                                attrs[14] = "";
                                        }
                                        else
                                        {
                                            attrs[15] = this.CalcSpeed(sampleTime, x1, y1, tr.Time, tr.SampleEast, tr.SampleNorth).ToString("0.000");
                                            if (attrs[14] == null)
                                                attrs[14] = this.CalculateAzimuth(b1, l1, tr.SampleB, tr.SampleL).ToString("0.000");
                                        }
                                        sampleTime = tr.Time;
                                        y1 = tr.SampleNorth;
                                        x1 = tr.SampleEast;
                                        b1 = tr.SampleB;
                                        l1 = tr.SampleL;
                                        // Track records use bit value 1 of SampleQuality for the
                                        // marked-only filter, whereas soundings use bit value 4.
                                        if (OnlyMark && ((int)tr.SampleQuality & 1) == 0)
                                            continue;

                                        string line = "";
                                        RecordAttr[] ra = this.exportConfig.Order;
                                        for (int k = 0; k < ra.Length; k++)
                                        {
                                            if (attrs[(int)ra[k]] != null)
                                                line = line + attrs[(int)ra[k]];
                                            line = line + this.exportConfig.flex.ToString();
                                        }
                                        if (line != string.Empty)
                                        {
                                            line = line.Remove(line.Length - 1);
                                            sw.WriteLine(line);
                                        }
                                        Index++;

                                        // Track records use the same staleness windows as
                                        // soundings: 2000 ms for heading and 1000 ms for attitude.
                                        TimeSpan sp = tr.Time.Subtract(ht);
                                        if (Math.Abs(sp.TotalMilliseconds) > 2000)
                                            attrs[14] = null;
                                        sp = tr.Time.Subtract(rt);
                                        if (Math.Abs(sp.TotalMilliseconds) > 1000)
                                        {
                                            attrs[11] = null;
                                            attrs[12] = null;
                                            attrs[13] = null;
                                        }
                                    }
                                    else if (type == typeof(GPSInfo))
                                    {
                                        // GPS values only fill slots 16 to 18 and are never
                                        // cleared, so they repeat on every later row of the survey
                                        // until the next GPS record.
                                        GPSInfo gi = (GPSInfo)ri1;
                                        attrs[16] = gi.PDOP.ToString("0.0");
                                        attrs[17] = gi.StarNum.ToString("");
                                        attrs[18] = gi.Quality.ToString();
                                    }
                                }
                            }
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new EventHandler(delegate
                                {
                                    // The zero-based survey position is reported once per survey,
                                    // including surveys that could not be opened or whose record
                                    // loop was cancelled.
                                    this.ReportProgress(i);
                                }));
                            }
                        }
                    }
                }
                else
                {
                    // saveFile comes from GetExportOptions, and the header row is written only
                    // once, at the top of the combined file.
                    using (StreamWriter sw = new StreamWriter(saveFile, false, Encoding.UTF8))
                    {
                        for (int j = 0; j < this.lstAttIndex.Items.Count; j++)
                        {
                            if (j < this.lstAttIndex.Items.Count - 1)
                                sw.Write(this.lstAttIndex.Items[j].ToString() + this.exportConfig.flex);
                            else
                                sw.Write(this.lstAttIndex.Items[j].ToString());
                        }
                        sw.Write(sw.NewLine);

                        // All surveys go into the same file one after another. attrs, Index and
                        // the previous-position state are created anew for each survey, so
                        // numbering restarts at 1 and nothing carries across surveys.
                        for (int i = 0; i < Files.Length; i++)
                        {
                            // Cancellation is checked before each survey opens, and again for each
                            // record inside the loop below.
                            if (this.cancelExport)
                                break;

                            string filename = this.GetDataFolder() + "\\" + Files[i] + ".svy";
                            SurveyFile fr = new SurveyFile();
                            if (fr.Open(filename, OpenMode.Single))
                            {
                                object[] records = (object[])fr.ReadAll();
                                // This is the same per-survey state as in the per-file branch:
                                // slot 19 holds the depth difference, and values carry forward
                                // across rows until cleared.
                                string[] attrs = new string[20];
                                int Index = 1;
                                attrs[0] = "";
                                DateTime sampleTime = new DateTime();
                                DateTime ht = new DateTime();
                                DateTime rt = new DateTime();
                                double x1 = 0;
                                double y1 = 0;
                                double b1 = 0;
                                double l1 = 0;
                                foreach (object ri1 in records)
                                {
                                    if (this.cancelExport)
                                        break;
                                    Type type = ri1.GetType();
                                    if (type == typeof(HeadingInfo))
                                    {
                                        HeadingInfo hi = (HeadingInfo)ri1;
                                        attrs[14] = hi.Heading.ToString("0.0");
                                        ht = hi.Time;
                                    }
                                    else if (type == typeof(RPHInfo))
                                    {
                                        RPHInfo ri = (RPHInfo)ri1;
                                        attrs[11] = ri.Roll.ToString("0.0");
                                        attrs[12] = ri.Pitch.ToString("0.0");
                                        attrs[13] = ri.Heave.ToString("0.0");
                                        rt = ri.Time;
                                    }
                                    else if (type == typeof(SingleRecord))
                                    {
                                        SingleRecord sr = (SingleRecord)ri1;
                                        attrs[1] = Index.ToString();
                                        attrs[2] = sr.SampleNorth.ToString("0.000");
                                        attrs[3] = sr.SampleEast.ToString("0.000");
                                        attrs[4] = sr.WaterHeight.ToString("0.000");
                                        attrs[7] = this.FormatAngle(sr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                                        attrs[8] = this.FormatAngle(sr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                                        attrs[9] = sr.Height.ToString("0.000");
                                        attrs[5] = sr.SampleDepthH.ToString("0.000");
                                        attrs[6] = sr.SampleDepthL.ToString("0.000");
                                        attrs[19] = (sr.SampleDepthL - sr.SampleDepthH).ToString("0.000");
                                        attrs[10] = this.FormatTime(sr.Time);
                                        if (sampleTime == new DateTime())
                                        {
                                            attrs[15] = "";
                                            if (attrs[14] == null)
                                                attrs[14] = "";
                                        }
                                        else
                                        {
                                            attrs[15] = this.CalcSpeed(sampleTime, x1, y1, sr.Time, sr.SampleEast, sr.SampleNorth).ToString("0.000");
                                            if (attrs[14] == null)
                                                attrs[14] = this.CalculateAzimuth(b1, l1, sr.SampleB, sr.SampleL).ToString("0.000");
                                        }
                                        sampleTime = sr.Time;
                                        y1 = sr.SampleNorth;
                                        x1 = sr.SampleEast;
                                        b1 = sr.SampleB;
                                        l1 = sr.SampleL;
                                        // Marked-only soundings need bit value 4 of SampleQuality
                                        // here, as in the per-file branch.
                                        if (OnlyMark && ((int)sr.SampleQuality & 4) == 0)
                                            continue;

                                        string line = "";
                                        RecordAttr[] ra = this.exportConfig.Order;
                                        // Each column in Order adds its value, or nothing when the
                                        // slot is null, followed by a separator. The last
                                        // separator is removed before the line is written.
                                        for (int k = 0; k < ra.Length; k++)
                                        {
                                            if (attrs[(int)ra[k]] != null)
                                                line = line + attrs[(int)ra[k]];
                                            line = line + this.exportConfig.flex.ToString();
                                        }
                                        if (line != string.Empty)
                                        {
                                            line = line.Remove(line.Length - 1);
                                            sw.WriteLine(line);
                                        }
                                        Index++;

                                        // Heading goes stale after 2000 ms and attitude after 1000
                                        // ms, both checked only after the row has been written.
                                        TimeSpan sp = sr.Time.Subtract(ht);
                                        if (Math.Abs(sp.TotalMilliseconds) > 2000)
                                            attrs[14] = null;
                                        sp = sr.Time.Subtract(rt);
                                        if (Math.Abs(sp.TotalMilliseconds) > 1000)
                                        {
                                            attrs[11] = null;
                                            attrs[12] = null;
                                            attrs[13] = null;
                                        }
                                    }
                                    else if (type == typeof(TrackRecord))
                                    {
                                        TrackRecord tr = (TrackRecord)ri1;
                                        attrs[1] = Index.ToString();
                                        attrs[2] = tr.SampleNorth.ToString("0.000");
                                        attrs[3] = tr.SampleEast.ToString("0.000");
                                        attrs[4] = tr.WaterHeight.ToString("0.000");
                                        attrs[7] = this.FormatAngle(tr.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                                        attrs[8] = this.FormatAngle(tr.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                                        attrs[9] = tr.Height.ToString("0.000");
                                        attrs[10] = this.FormatTime(tr.Time);
                                        if (sampleTime == new DateTime())
                                        {
                                            attrs[15] = "";
                                            if (attrs[14] == null)
                                                attrs[14] = "";
                                        }
                                        else
                                        {
                                            attrs[15] = this.CalcSpeed(sampleTime, x1, y1, tr.Time, tr.SampleEast, tr.SampleNorth).ToString("0.000");
                                            if (attrs[14] == null)
                                                attrs[14] = this.CalculateAzimuth(b1, l1, tr.SampleB, tr.SampleL).ToString("0.000");
                                        }
                                        sampleTime = tr.Time;
                                        y1 = tr.SampleNorth;
                                        x1 = tr.SampleEast;
                                        b1 = tr.SampleB;
                                        l1 = tr.SampleL;
                                        // Marked-only track records need bit value 1 of
                                        // SampleQuality.
                                        if (OnlyMark && ((int)tr.SampleQuality & 1) == 0)
                                            continue;

                                        string line = "";
                                        RecordAttr[] ra = this.exportConfig.Order;
                                        for (int k = 0; k < ra.Length; k++)
                                        {
                                            if (attrs[(int)ra[k]] != null)
                                                line = line + attrs[(int)ra[k]];
                                            line = line + this.exportConfig.flex.ToString();
                                        }
                                        if (line != string.Empty)
                                        {
                                            line = line.Remove(line.Length - 1);
                                            sw.WriteLine(line);
                                        }
                                        Index++;

                                        // Track rows apply the same heading and attitude staleness
                                        // windows as soundings.
                                        TimeSpan sp = tr.Time.Subtract(ht);
                                        if (Math.Abs(sp.TotalMilliseconds) > 2000)
                                            attrs[14] = null;
                                        sp = tr.Time.Subtract(rt);
                                        if (Math.Abs(sp.TotalMilliseconds) > 1000)
                                        {
                                            attrs[11] = null;
                                            attrs[12] = null;
                                            attrs[13] = null;
                                        }
                                    }
                                    else if (type == typeof(GPSInfo))
                                    {
                                        // Satellite values stay in slots 16 to 18 for all later
                                        // rows of this survey.
                                        GPSInfo gi = (GPSInfo)ri1;
                                        attrs[16] = gi.PDOP.ToString("0.0");
                                        attrs[17] = gi.StarNum.ToString("");
                                        attrs[18] = gi.Quality.ToString();
                                    }
                                }
                            }
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new EventHandler(delegate
                                {
                                    // Progress is reported once per survey, whether or not its
                                    // file opened.
                                    this.ReportProgress(i);
                                }));
                            }
                        }
                    }
                }
                // This is also reached after a cancel, because cancelling ends the loops without
                // an exception, so a cancelled export reports true.
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        ShowExportResult(true);
                    }));
                }
            }
            catch
            {
                // The exception itself is discarded, and only the failed result is shown.
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        ShowExportResult(false);
                    }));
                }
            }
            // ExportFinished runs on both the success path and the failure path.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.ExportFinished();
                }));
            }
            // isExporting is cleared last, after ExportFinished has returned from the UI thread.
            this.isExporting = false;
        }
    }
}
