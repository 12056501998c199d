using System;
using RegisterRelateLib;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// The survey software's licence check (HiMaxSys.CurrentDog): the dongle through
    /// RegisterRelateLib.CRegister. Every check asks the dongle anew.
    /// </summary>
    public class DogControl
    {
        const string NoDogMessage = "No licence dongle found.";
        const string ExpiredMessage = "The licence on the dongle has expired.";
        const string NoFunctionMessage = "The licence on the dongle does not include this function.";

        /// <summary>
        /// 加密狗是否存在
        /// </summary>
        public bool DogExist()
        {
            return CRegister.CheckDog();
        }

        /// <summary>
        /// 是否超期: true when the licence date on the dongle is past (or the record can't be read).
        /// </summary>
        public bool DogTimeout()
        {
            return !CRegister.CheckDog(DateTime.Now);
        }

        /// <summary>
        /// The dongle is present and its licence runs at time; otherwise msg says why.
        /// </summary>
        public bool CheckDog(DateTime time, ref string msg)
        {
            if (!CRegister.CheckDog())
            {
                msg = NoDogMessage;
                return false;
            }
            if (!CRegister.CheckDog(time))
            {
                msg = ExpiredMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The dongle licenses item; otherwise msg says why.
        /// </summary>
        public bool CheckFunction(FunctionItem item, ref string msg)
        {
            if (!CRegister.CheckDog())
            {
                msg = NoDogMessage;
                return false;
            }
            if (!CRegister.CheckDog((int)item))
            {
                msg = NoFunctionMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 狗号 (0 without a dongle)
        /// </summary>
        public int DogNumber
        {
            get
            {
                uint number = 0;
                CRegister.GetDogNumber(ref number);
                return (int)number;
            }
        }
    }
}
