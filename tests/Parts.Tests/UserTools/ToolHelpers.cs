using System;
using System.Reflection;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.UIComponents;
using QUADATIA.CoordLib;

namespace Parts.Tests.UserTools
{
    /// <summary>
    /// What the user tools' tests share: a project coordinate system, the truth the control points are
    /// made from, and answering the dialogs a job opens.
    /// </summary>
    internal static class ToolHelpers
    {
        /// <summary>WGS84 to Beijing-54, 3-degree Gauss-Krueger about 114 E, no transformation yet.</summary>
        public static CoordConvert NewProjectCoord()
        {
            CoordConvert coord = new CoordConvert();
            coord.DatumPar.SetLocalEllipsoidPar("Beijing-54");
            coord.SetMeridian(Coord.ProjectionEnum.G_K带投影坐标系3度分带, 114);
            HiMaxSys.CurrentCoord = coord;
            return coord;
        }

        /// <summary>Latitude, longitude (radians) and height of control point i of a small survey area.</summary>
        public static void Position(int i, out double B, out double L, out double H)
        {
            B = (30.2 + 0.11 * i + 0.03 * (i % 3)) * Math.PI / 180;
            L = (113.6 + 0.13 * (i % 4) + 0.05 * i) * Math.PI / 180;
            H = 15 + 7 * (i % 5);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>Clicks a button of the form as the user would (its Click handlers run).</summary>
        public static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>Answers the next dialog of type T (a result window or a message box) with OK once it shows.</summary>
        public static void AnswerOk<T>() where T : Form
        {
            Answer(f => f is T);
        }

        public static void AnswerMessageBox()
        {
            Answer(UiDriver.IsMessageBox);
        }

        private static void Answer(Func<Form, bool> match)
        {
            UiDriver.WhenShown<Form>(form =>
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }, match);
        }
    }
}
