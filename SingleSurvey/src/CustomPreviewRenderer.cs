/*
 * Draws the docking preview for the selected form. A FormWithPreview draws its own preview, and
 * any other form gets the base drawing. The renderer also listens to the selected form's
 * Invalidated event, so the preview repaints whenever that form does.
 */
namespace SingleSurvey
{
    using Crom.Controls.Docking;

    using System.Drawing;
    using System.Windows.Forms;

    public class CustomPreviewRenderer : PreviewRenderer
    {
        private Form idle;

        public CustomPreviewRenderer()
        {
        }

        public override void DrawPreview(Rectangle bounds, Graphics graphics)
        {
            if (SelectedForm is FormWithPreview formWithPreview)
                formWithPreview.DrawPreview(bounds, graphics);
            else
                base.DrawPreview(bounds, graphics);
        }

        public override PreviewRenderer Clone()
            => new CustomPreviewRenderer();

        protected override void OnSelectedFormChanged()
        {
            // Unhook the previously selected form first, so an old form stops triggering repaints
            // once the selection moves away.
            if (idle != null)
                idle.Invalidated -= new InvalidateEventHandler(this.idle_Invalidated);

            // A null selection casts to null and leaves no handler attached.
            idle = (Form)SelectedForm;

            if (idle != null)
                idle.Invalidated += new InvalidateEventHandler(this.idle_Invalidated);

            base.OnSelectedFormChanged();
        }

        private void idle_Invalidated(object e, InvalidateEventArgs i)
            => Invalidate();
    }
}
