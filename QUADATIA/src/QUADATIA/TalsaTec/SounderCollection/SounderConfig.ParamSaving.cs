/*
 * Writes the measurement display settings, the chart colour scheme, the sounder settings and the
 * H_AutoControl and L_AutoControl settings out as attributes, one method per settings group. Each
 * method reads the matching static settings object (ShowSet, ColorSet, SounderSet, H_AutoControl,
 * L_AutoControl) and hands writer and obj, unchanged, to WriteXmlAttribute once per value.
 * Attribute names and format strings come from GetString. No method changes the settings it reads,
 * and the methods share no state, so they can be called in any order the caller needs.
 */
using System.Globalization;
using System.Windows.Forms; 


namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        #region 私有函数：测量界面参数XML节点及属性保存

        /// <summary>
        /// 保存测量界面参数对象信息。
        /// </summary>
        /// <param name="writer">文件书写类。</param>
        /// <param name="obj">参数对象。</param>
        /// <returns>若保存成功,则为真;否则为假。</returns>
        private static bool SaveShowParam(object writer, object obj)
        {
            // The result stays false only until every write has returned; an exception from
            // WriteXmlAttribute propagates, so this method never returns false.
            bool result = false ;
            // Colours are stored as the signed 32-bit value from ToArgb, so opaque red (A=255,
            // R=255, G=0, B=0) is written as -65536.
            WriteXmlAttribute(writer, obj, GetString(3402), ShowSet.BackColor.ToArgb().ToString());
            WriteXmlAttribute(writer, obj, GetString(3436), ShowSet.IsShowGrid.ToString());
            WriteXmlAttribute(writer, obj, GetString(3472), ShowSet.GridColor.ToArgb().ToString());
            WriteXmlAttribute(writer, obj, GetString(3504), ShowSet.IsShowBarPic.ToString());
            WriteXmlAttribute(writer, obj, GetString(3530), ShowSet.BarColor.ToArgb().ToString());
            // Boolean and integer values here use plain ToString, so booleans are written as
            // "True" or "False".
            WriteXmlAttribute(writer, obj, GetString(3562), ShowSet.RecentDataTime.ToString());
            WriteXmlAttribute(writer, obj, GetString(3588), ShowSet.HistroyColor.ToArgb().ToString());
            WriteXmlAttribute(writer, obj, GetString(3610), ShowSet.BiasLevel.ToString());
            WriteXmlAttribute(writer, obj, GetString(3634), ShowSet.ScanColor.ToArgb().ToString());
            WriteXmlAttribute(writer, obj, GetString(3658), ShowSet.RefreshDataTime.ToString());
            WriteXmlAttribute(writer, obj, GetString(3684), ShowSet.TrueHorizontalColor.ToArgb().ToString());
            WriteXmlAttribute(writer, obj, GetString(3706), ShowSet.IsUseColor.ToString());
            WriteXmlAttribute(writer, obj, GetString(3730), ShowSet.FormHeight.ToString());
            WriteXmlAttribute(writer, obj, GetString(3754), ShowSet.FormWidth.ToString());
            WriteXmlAttribute(writer, obj, GetString(3776), ShowSet.UseSize.ToString());
            WriteXmlAttribute(writer, obj, GetString(3794), ShowSet.IsSyncShow.ToString());
            // SoundHorizon is the only value in this group formatted with an explicit format
            // string and the invariant culture. This keeps its decimal separator independent of
            // the machine's regional settings.
            WriteXmlAttribute(writer, obj, GetString(3814), ShowSet.SoundHorizon.ToString(GetString(3256), CultureInfo.InvariantCulture));
            result = true;
            return result;
        }

        /// <summary>
        /// 保存测量界面图线颜色方案信息。
        /// </summary>
        /// <param name="writer">文件书写类。</param>
        /// <param name="obj">参数对象。</param>
        /// <returns>若保存成功,则为真;否则为假。</returns>
        private static bool SaveColorScheme(object writer, object obj)
        {
            bool result = false;
            // The colour scheme enum is written as its underlying integer, not as its name.
            int value = (int)ColorSet.ColorName;
            WriteXmlAttribute(writer, obj, GetString(3832), value.ToString());

            // The first entry is written without a leading separator. Each later entry is prefixed
            // by the GetString(5688) separator, so there is no trailing separator.
            string text = ColorSet.ColorSingal[0].ToArgb().ToString();
            // Exactly 12 entries, indexes 0 to 11, are joined, so ColorSingal must hold at least
            // 12 colours or the indexer fails.
            for (int i = 1; i < 12; i++)
            {
                // Each pass builds a new string by concatenation.
                text = text + GetString(5688) + ColorSet.ColorSingal[i].ToArgb().ToString();
            }
            // The combined string is written as one attribute.
            WriteXmlAttribute(writer, obj, GetString(3854), text);

            text = ColorSet.GradientColorSingal[0].ToArgb().ToString();
            // Only 5 gradient colours, indexes 0 to 4, are joined, using the same separator as the
            // signal colours above.
            for (int i = 1; i < 5; i++)
            {
                text = text + GetString(5688) + ColorSet.GradientColorSingal[i].ToArgb().ToString();
            }
            WriteXmlAttribute(writer, obj, GetString(3880), text);

            result = true;
            return result;
        }

        #endregion


        #region 私有函数：测探仪参数XML节点及属性保存

        /// <summary>
        /// 保存测探仪参数对象信息。
        /// </summary>
        /// <param name="writer">文件书写类。</param>
        /// <param name="obj">参数对象。</param>
        /// <returns>若保存成功,则为真;否则为假。</returns>
        private static bool SaveSounderParam(object writer, object obj)
        {
            bool result = false ;
            // Enum-typed settings in this method (BedTerrain, LowCatch, EmitSound, PulseWidth,
            // WorkMode, VelocityFrom) are stored as their integer values.
            WriteXmlAttribute(writer, obj, GetString(3922), ((int)SounderSet.BedTerrain).ToString());
            // Draft and the other fractional values here use the GetString(3256) format with the
            // invariant culture, so the stored text does not depend on regional settings.
            WriteXmlAttribute(writer, obj, GetString(1056), SounderSet.Draft.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(3946), SounderSet.Heave.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(3972), SounderSet.MainTriggerRate.ToString());
            WriteXmlAttribute(writer, obj, GetString(4002), SounderSet.SubTriggerRate.ToString());
            WriteXmlAttribute(writer, obj, GetString(4016), SounderSet.IsMaxPulse.ToString());
            WriteXmlAttribute(writer, obj, GetString(4040), SounderSet.MaxDepth.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(4066), SounderSet.MinDepth.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(4092), SounderSet.HighCatch.ToString());
            WriteXmlAttribute(writer, obj, GetString(4122), SounderSet.SpeedComplement.ToString());
            WriteXmlAttribute(writer, obj, GetString(4136), ((int)SounderSet.LowCatch).ToString());
            WriteXmlAttribute(writer, obj, GetString(4156), ((int)SounderSet.EmitSound).ToString());
            WriteXmlAttribute(writer, obj, GetString(4176), ((int)SounderSet.PulseWidth).ToString());
            WriteXmlAttribute(writer, obj, GetString(2106), SounderSet.SounderVelocity.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(4200), SounderSet.Depth.ToString(GetString(3256), CultureInfo.InvariantCulture));
            // RollCorrect uses a different format string, GetString(5694), from the other
            // fractional values in this group.
            WriteXmlAttribute(writer, obj, GetString(4236), SounderSet.RollCorrect.ToString(GetString(5694), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(4270), SounderSet.IsVsbl.ToString());
            WriteXmlAttribute(writer, obj, GetString(1132), SounderSet.MainScaleSpace.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(1164), SounderSet.SubScaleSpace.ToString(GetString(3256), CultureInfo.InvariantCulture));
            // For SlopeRange, Max is written before Min, each as its own attribute.
            WriteXmlAttribute(writer, obj, GetString(1194), SounderSet.SlopeRange.Max.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(1214), SounderSet.SlopeRange.Min.ToString(GetString(3256), CultureInfo.InvariantCulture));
            WriteXmlAttribute(writer, obj, GetString(1234), ((int)SounderSet.WorkMode).ToString());
            // SlopeManualSet values are written with plain ToString, without the invariant culture
            // used for SlopeRange above.
            WriteXmlAttribute(writer, obj, GetString(4296), SounderSet.SlopeManualSet.Max.ToString());
            WriteXmlAttribute(writer, obj, GetString(4326), SounderSet.SlopeManualSet.Min.ToString());
            WriteXmlAttribute(writer, obj, GetString(1256), ((int)SounderSet.VelocityFrom).ToString());
            WriteXmlAttribute(writer, obj, GetString(1284), SounderSet.IsUseHeave.ToString());
            // Heading and Speed also use plain ToString, so their text follows the current culture
            // if they have fractional types.
            WriteXmlAttribute(writer, obj, GetString(4356), SounderSet.Heading.ToString());
            WriteXmlAttribute(writer, obj, GetString(4372), SounderSet.Speed.ToString());
            // Reached only after all 28 attributes of this group have been written.
            result = true;
            return result;
        }

        /// <summary>
        /// 保存H_AutoControl自动控制参数对象信息。
        /// </summary>
        /// <param name="writer">文件书写类。</param>
        /// <param name="obj">参数对象。</param>
        /// <returns>若保存成功,则为真;否则为假。</returns>
        private static bool SaveHighAutoControl(object writer, object obj)
        {
            bool result = false;
            // The six H_AutoControl values come in auto-flag/amount pairs: gain, power, then
            // threshold.
            WriteXmlAttribute(writer, obj, GetString(4388), H_AutoControl.IsAutoGain.ToString());
            WriteXmlAttribute(writer, obj, GetString(4416), H_AutoControl.GainDifferent.ToString());
            WriteXmlAttribute(writer, obj, GetString(4442), H_AutoControl.IsAutoPower.ToString());
            WriteXmlAttribute(writer, obj, GetString(4472), H_AutoControl.PowerDifferent.ToString());
            WriteXmlAttribute(writer, obj, GetString(4500), H_AutoControl.IsAutoThreshold.ToString());
            WriteXmlAttribute(writer, obj, GetString(4538), H_AutoControl.ThresholdPower.ToString());
            // Returns true once all six attributes have been written.
            result = true;
            return result;
        }

        /// <summary>
        /// 保存L_AutoControl自动控制参数对象信息。
        /// </summary>
        /// <param name="writer">文件书写类。</param>
        /// <param name="obj">参数对象。</param>
        /// <returns>若保存成功,则为真;否则为假。</returns>
        private static bool SaveLowAutoControl(object writer, object obj)
        {
            bool result = false;
            // Same layout and order as SaveHighAutoControl, but it reads L_AutoControl and writes
            // under its own attribute names (GetString 4574 to 4724), so the two groups stay
            // distinct in the output.
            WriteXmlAttribute(writer, obj, GetString(4574), L_AutoControl.IsAutoGain.ToString());
            WriteXmlAttribute(writer, obj, GetString(4602), L_AutoControl.GainDifferent.ToString());
            WriteXmlAttribute(writer, obj, GetString(4628), L_AutoControl.IsAutoPower.ToString());
            WriteXmlAttribute(writer, obj, GetString(4658), L_AutoControl.PowerDifferent.ToString());
            WriteXmlAttribute(writer, obj, GetString(4686), L_AutoControl.IsAutoThreshold.ToString());
            WriteXmlAttribute(writer, obj, GetString(4724), L_AutoControl.ThresholdPower.ToString());
            // As in the other methods, an exception from a write propagates instead of producing
            // false.
            result = true;
            return result;
        }
        #endregion
    }
}
