/*
 * Maps integer status codes to exceptions whose messages come from a shared string store, and
 * builds an Audio object through a parameterless constructor that calls a static Initialize step.
 * ThrowError resolves each message through GetString, which passes the integer key to
 * ResourceStore.SharedStrings, so the message text depends on that store's contents. The class
 * also holds a queue, a hash table and an integer status, and offers two helpers that return
 * constant booleans.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace BriveBex.Multimedia.Audio
{
    public partial class Audio
    {

        /// <summary>
        /// Non-generic collections hand items back as object, so reads of PendingItems and
        /// PropertyTable need a cast.
        /// </summary>
        internal Queue PendingItems;

        internal Hashtable PropertyTable;
        internal int Status;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal void ThrowError(int a)
        {

            // A code of 0 returns normally. Codes 1 to 20 and 32 to 35 each throw an Exception
            // whose message is looked up by its own key, so a caller can pass any status and only
            // nonzero values interrupt it.
            switch (a)
            {
                case 0:
                    return;
                case 1:
                    throw new Exception((string)GetString(15312));
                case 2:
                    throw new Exception((string)GetString(15364));
                case 3:
                    throw new Exception((string)GetString(15420));
                case 4:
                    throw new Exception((string)GetString(15460));
                case 5:
                    throw new Exception((string)GetString(15512));
                case 6:
                    throw new Exception((string)GetString(15558));
                case 7:
                    throw new Exception((string)GetString(15606));
                case 8:
                    throw new Exception((string)GetString(15692));
                case 9:
                    throw new Exception((string)GetString(15738));
                case 10:
                    throw new Exception((string)GetString(15774));
                case 11:
                    throw new Exception((string)GetString(15802));
                case 12:
                    throw new Exception((string)GetString(15840));
                case 13:
                    throw new Exception((string)GetString(15892));
                case 14:
                    throw new Exception((string)GetString(15922));
                case 15:
                    throw new Exception((string)GetString(15938));
                case 16:
                    throw new Exception((string)GetString(15968));
                case 17:
                    throw new Exception((string)GetString(15992));
                case 18:
                    throw new Exception((string)GetString(16018));
                case 19:
                    throw new Exception((string)GetString(16046));
                case 20:
                    throw new Exception((string)GetString(16080));
                case 32:
                    throw new Exception((string)GetString(16102));
                case 33:
                    throw new Exception((string)GetString(16152));
                case 34:
                    throw new Exception((string)GetString(16194));
                case 35:
                    throw new Exception((string)GetString(16264));
            }//switch

            // Any code without a case, such as 21 to 31 or a negative value, reaches this line and
            // throws with the same message key as code 1.
            throw new Exception((string)GetString(15312));
        }

        #region Construction and Finalization

        /// <summary>
        /// Initializes an instance of the Audio class.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Audio ()
        {
			// Initialize is static and returns at once, so construction leaves these fields at
			// their defaults: null collections and a Status of 0.
			Initialize();
        }
        #endregion
        
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static object GetString(int a)
		{
			// The result comes back as object. ThrowError casts it to string, and that cast throws
			// InvalidCastException if the store returns some other type.
			return ResourceStore.SharedStrings.Get(a);
		}

        /// <summary>
        /// Neither helper reads any state; each returns the same constant on every call.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            return;
        }	
    }//CLASS
}//namespace
