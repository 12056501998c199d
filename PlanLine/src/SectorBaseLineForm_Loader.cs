/*
 * Disposes the designer-created components only on explicit disposal, then lets the base form
 * release its own resources.
 */
using System.Windows.Forms;

using Survey.Controls;



namespace PlanLine

{
    public partial class SectorBaseLineForm : PlanDrawForm

    {

        protected override void Dispose(bool disposing)

        {

            if (disposing )

            {

                if (components != null)

                {

                    components.Dispose();

                }

            }

            base.Dispose(disposing);

        }

    }

}
