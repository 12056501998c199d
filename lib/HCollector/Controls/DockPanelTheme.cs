using System;
using WeifenLuo.WinFormsUI.Docking;

namespace HCollector.Controls
{
    /// <summary>
    /// The theme the survey program's DockPanels get (DockPanel.Theme = new DockPanelTheme()). DockPanelSuite
    /// 3.1.1 refuses to show content under its built-in default theme and ships no public theme, so this theme
    /// takes the default theme's factories (its plain panes, captions, tab strips, splitters and dock
    /// indicators) and skin: the panels look as the library draws them without a theme package.
    /// </summary>
    public class DockPanelTheme : ThemeBase
    {
        public DockPanelTheme()
        {
            Type defaultThemeType = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme", true);
            ThemeBase defaultTheme = (ThemeBase)Activator.CreateInstance(defaultThemeType, true);
            DockPanelExtender from = defaultTheme.Extender;
            Extender.AutoHideStripFactory = from.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = from.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = from.DockIndicatorFactory;
            Extender.DockOutlineFactory = from.DockOutlineFactory;
            Extender.DockPaneCaptionFactory = from.DockPaneCaptionFactory;
            Extender.DockPaneFactory = from.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = from.DockPaneSplitterControlFactory;
            Extender.DockPaneStripFactory = from.DockPaneStripFactory;
            Extender.DockWindowFactory = from.DockWindowFactory;
            Extender.FloatWindowFactory = from.FloatWindowFactory;
            Extender.PaneIndicatorFactory = from.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = from.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = from.WindowSplitterControlFactory;
            Skin = defaultTheme.Skin;
        }
    }
}
