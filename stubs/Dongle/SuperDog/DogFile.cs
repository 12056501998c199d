using System;

namespace SuperDog
{
    /// <summary>
    /// Stand-in for a SuperDog SDK data file (a licence service that can't be had here): reads and writes
    /// the memory of the dongle its Dog is logged in to; without one, NotLoggedIn.
    /// </summary>
    public class DogFile
    {
        readonly Dog dog;

        internal DogFile(Dog dog)
        {
            this.dog = dog;
        }

        public DogStatus Read(byte[] data, int offset, int length)
        {
            if (dog.Dongle == null)
                return DogStatus.NotLoggedIn;
            if (offset < 0 || offset + length > dog.Dongle.Memory.Length || length > data.Length)
                return DogStatus.OutOfRange;
            Array.Copy(dog.Dongle.Memory, offset, data, 0, length);
            return DogStatus.StatusOk;
        }

        public DogStatus Write(byte[] data, int offset, int length)
        {
            if (dog.Dongle == null)
                return DogStatus.NotLoggedIn;
            if (offset < 0 || offset + length > dog.Dongle.Memory.Length || length > data.Length)
                return DogStatus.OutOfRange;
            Array.Copy(data, 0, dog.Dongle.Memory, offset, length);
            return DogStatus.StatusOk;
        }
    }
}
