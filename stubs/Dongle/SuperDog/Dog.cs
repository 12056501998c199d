using System;
using RegisterRelateLib;

namespace SuperDog
{
    /// <summary>
    /// Stand-in for the SuperDog SDK's session (a licence service that can't be had here). No dongle is
    /// present: Login returns DogNotFound and file calls return NotLoggedIn. Only a dongle a test plugs
    /// into TestDongle.PluggedSuperDog answers.
    /// </summary>
    public class Dog : IDisposable
    {
        TestDongle dongle;

        public Dog(DogFeature feature)
        {
        }

        public DogStatus Login(string vendorCode)
        {
            TestDongle plugged = TestDongle.PluggedSuperDog;
            if (plugged == null)
                return DogStatus.DogNotFound;
            if (vendorCode != plugged.Password)
                return DogStatus.InvalidVendorCode;
            dongle = plugged;
            return DogStatus.StatusOk;
        }

        public bool IsLoggedIn()
        {
            return dongle != null;
        }

        public DogStatus Logout()
        {
            if (dongle == null)
                return DogStatus.NotLoggedIn;
            dongle = null;
            return DogStatus.StatusOk;
        }

        public DogFile GetFile(int fileId)
        {
            return new DogFile(this);
        }

        internal TestDongle Dongle
        {
            get { return dongle; }
        }

        public void Dispose()
        {
            dongle = null;
        }
    }
}
