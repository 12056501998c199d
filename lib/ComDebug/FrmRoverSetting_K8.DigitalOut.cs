using System;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    public partial class FrmRoverSetting_K8
    {
        /// <summary>
        /// Sends the rover settings (elevation mask, satellite systems) and keeps the form's choices.
        /// </summary>
        private void btnDigitalOut_Click(object sender, EventArgs e)
        {
            RoverProperty roverProperty = new RoverProperty();
            roverProperty.ecutoff = Convert.ToInt32(numEcutoff.Value);
            roverProperty.IsUsingGlonass = chkGLONASS.Checked;
            roverProperty.IsUsingBD2 = chkBd2.Checked;
            rover.SetRover(roverProperty, new QuadatiaRoverProperty());
            SaveSetting();
        }
    }
}
