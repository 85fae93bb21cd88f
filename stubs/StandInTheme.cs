// Stand-in for a DockPanelSuite theme package (ThemeVS2005 and the others), which no registry
// serves. DockPanelSuite 3.1.1 shows no content while its internal default theme is set, so this
// theme takes over the default theme's factories, and keeps the auto-hide strip hidden because
// under Mono it covers the whole DockPanel.
using WeifenLuo.WinFormsUI.Docking;

namespace DrariTo.DialogueFlowchart.GUI
{
    public class StandInTheme : ThemeBase
    {
        public StandInTheme(DockPanel dockPanel)
        {
            DockPanelExtender defaults = dockPanel.Theme.Extender;
            Extender.DockPaneFactory = defaults.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.FloatWindowFactory = defaults.FloatWindowFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.DockPaneCaptionFactory = defaults.DockPaneCaptionFactory;
            Extender.DockPaneStripFactory = defaults.DockPaneStripFactory;
            Extender.AutoHideStripFactory = new HiddenAutoHideStripFactory(defaults.AutoHideStripFactory);
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
        }

        private class HiddenAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private DockPanelExtender.IAutoHideStripFactory factory;

            public HiddenAutoHideStripFactory(DockPanelExtender.IAutoHideStripFactory factory)
            {
                this.factory = factory;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = factory.CreateAutoHideStrip(panel);
                strip.Visible = false;
                strip.VisibleChanged += delegate { if (strip.Visible) strip.Visible = false; };
                return strip;
            }
        }
    }
}
