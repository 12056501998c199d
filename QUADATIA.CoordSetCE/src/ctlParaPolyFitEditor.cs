/*
 * A UserControl that edits the sixteen coefficients of a ParaPolyFit, eight for N and eight for E,
 * with one text box each. Show2UI copies PolyFit's values into the boxes, and SaveFromUI parses
 * them back, so PolyFit must be assigned before either call. Only the save tolerates a null
 * PolyFit.
 */
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class ctlParaPolyFitEditor : UserControl
    {
        public ctlParaPolyFitEditor()
        {
            // Creates the text boxes and applies their layout from resources; the boxes must exist
            // before Show2UI or SaveFromUI reads or writes them.
            InitializeComponent();
        }

        /// <summary>
        /// Nothing in this control assigns it, so it stays null until a caller sets it.
        /// </summary>
        public ParaPolyFit PolyFit { get; set; }

        /// <summary>
        /// Writes every box back into PolyFit in order, N then E. A box that does not parse stops
        /// the run, the boxes before it already written, and its exception goes on to the caller,
        /// whose save then returns false.
        /// </summary>
        public void SaveFromUI()
        {
            // The catch also fires when N or E is null. If only E is null, the N values have
            // already been written when the save stops.
            try
            {
                this.PolyFit.N.OriRso = this.ParseValue(this.txtNOriRso.Text);
                this.PolyFit.N.OriCsni = this.ParseValue(this.txtNOriCsni.Text);
                this.PolyFit.N.R = this.ParseValue(this.txtNR.Text);
                this.PolyFit.N.A1 = this.ParseValue(this.txtNA1.Text);
                this.PolyFit.N.A2 = this.ParseValue(this.txtNA2.Text);
                this.PolyFit.N.A3 = this.ParseValue(this.txtNA3.Text);
                this.PolyFit.N.A4 = this.ParseValue(this.txtNA4.Text);
                this.PolyFit.N.A5 = this.ParseValue(this.txtNA5.Text);

                this.PolyFit.E.OriRso = ParseValue(this.txtEOriRso.Text);
                this.PolyFit.E.OriCsni = ParseValue(this.txtEOriCsni.Text);
                this.PolyFit.E.R = ParseValue(this.txtER.Text);
                this.PolyFit.E.A1 = ParseValue(this.txtEA1.Text);
                this.PolyFit.E.A2 = ParseValue(this.txtEA2.Text);
                this.PolyFit.E.A3 = ParseValue(this.txtEA3.Text);
                this.PolyFit.E.A4 = ParseValue(this.txtEA4.Text);
                this.PolyFit.E.A5 = ParseValue(this.txtEA5.Text);
            }
            catch (System.NullReferenceException)
            {
                // PolyFit is null until the polynomial-fit mode has been shown: nothing to save.
            }
        }

        /// <summary>
        /// This method has no null guard, so a null PolyFit, N or E throws here. ToString uses the
        /// current culture, as ParseValue's double.Parse does, so shown values parse back with the
        /// same decimal separator.
        /// </summary>
        public void Show2UI()
        {
            this.txtNOriRso.Text = this.PolyFit.N.OriRso.ToString();
            this.txtNOriCsni.Text = this.PolyFit.N.OriCsni.ToString();
            this.txtNR.Text = this.PolyFit.N.R.ToString();
            this.txtNA1.Text = this.PolyFit.N.A1.ToString();
            this.txtNA2.Text = this.PolyFit.N.A2.ToString();
            this.txtNA3.Text = this.PolyFit.N.A3.ToString();
            this.txtNA4.Text = this.PolyFit.N.A4.ToString();
            this.txtNA5.Text = this.PolyFit.N.A5.ToString();

            this.txtEOriRso.Text = this.PolyFit.E.OriRso.ToString();
            this.txtEOriCsni.Text = this.PolyFit.E.OriCsni.ToString();
            this.txtER.Text = this.PolyFit.E.R.ToString();
            this.txtEA1.Text = this.PolyFit.E.A1.ToString();
            this.txtEA2.Text = this.PolyFit.E.A2.ToString();
            this.txtEA3.Text = this.PolyFit.E.A3.ToString();
            this.txtEA4.Text = this.PolyFit.E.A4.ToString();
            this.txtEA5.Text = this.PolyFit.E.A5.ToString();
        }

        private double ParseValue(string text)
        {
            // Only an exactly empty box maps to 0: "" gives 0, but " " reaches double.Parse and
            // throws FormatException.
            if (text == "")
            {
                return 0;
            }

            return double.Parse(text);
        }
    }
}
