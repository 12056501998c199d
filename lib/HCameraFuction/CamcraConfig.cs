namespace HCameraFuction
{
    /// <summary>A network camera's login settings, as the camera window keeps them in Config.ini.</summary>
    public class CamcraConfig
    {
        public string DVRIPAddress;
        public short DVRPortNumber;
        public string DVRUserName;
        public string DVRPassword;
    }
}
