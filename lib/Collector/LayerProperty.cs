using System.ComponentModel;
using System.Drawing;

namespace Collector
{
    /// <summary>
    /// A layer's properties as the layer list's property window (SingleSurvey FrmPropertyLayer) edits them in a
    /// property grid: its name, the colour that stays transparent (DefaultColor) and whether it is shown
    /// (ShowState). The window reports a change by the property's name.
    /// </summary>
    public class LayerProperty
    {
        private readonly string name;

        public LayerProperty(string name, Color defaultColor, bool showState)
        {
            this.name = name;
            DefaultColor = defaultColor;
            ShowState = showState;
        }

        public string Name
        {
            get { return name; }
        }

        public Color DefaultColor { get; set; }

        public bool ShowState { get; set; }
    }

    public partial class ChartLayer
    {
        /// <summary>The layer's name, transparent colour and visibility, to edit in a property grid.</summary>
        public LayerProperty GetLayerProperty()
        {
            return new LayerProperty(LayerName, TransparentColor, CanShow);
        }
    }
}
