namespace xv3aspxY3OKUGIA0I6
{
    /// <summary>
    /// The hidden string table of QUADATIA.CoordSetCE (read through CoordSetCE.GetString01 to 33).
    /// Its text is not rebuilt: every entry returns no text.
    /// </summary>
    internal static class cNkmXmdKHYYiR1Qltf
    {
        internal static object ufQDUSJinR()
        {
            return null;
        }

        internal static object CNhDkn0EmX()
        {
            return null;
        }

        internal static object EZAD4Mudf1()
        {
            return null;
        }

        internal static object p6aDzEo9nu()
        {
            return null;
        }

        internal static object Pc1WpM5kl4()
        {
            return null;
        }

        internal static object RS7WWlgmPn()
        {
            return null;
        }

        internal static object fClDvpAUsk()
        {
            return null;
        }

        internal static object pjrDVc3uVj()
        {
            return null;
        }

        internal static object TK7WxyBv9B()
        {
            return null;
        }

        internal static object cWrWa0IEEd()
        {
            return null;
        }

        internal static object xxHWSXKLPI()
        {
            return null;
        }

        internal static object ek9Df8AHnr()
        {
            return null;
        }

        internal static object P0LDN9KeuH()
        {
            return null;
        }

        internal static object pNLxVeuoft()
        {
            return null;
        }

        internal static object vNFdWMPZKC()
        {
            return null;
        }

        internal static object kVEdpI1wey()
        {
            return null;
        }

        internal static object uordgjW8jl()
        {
            return null;
        }

        internal static object Hi2d7i8yi3()
        {
            return null;
        }

        internal static object inkxzQBv6S()
        {
            return null;
        }

        internal static object SAyDW1LDw7()
        {
            return null;
        }

        internal static object sAPDasHSN8()
        {
            return null;
        }

        internal static object lXTDSyJKP7()
        {
            return null;
        }

        internal static object TmjDx0JNKu()
        {
            return null;
        }

        internal static object Bovxo2J3xB()
        {
            return null;
        }

        internal static object pbIxRYYpIa()
        {
            return null;
        }

        internal static object eshx9Upry4()
        {
            return null;
        }

        internal static object lF1xpkfbho()
        {
            return null;
        }

        internal static object tG5xxNOpyO()
        {
            return null;
        }

        internal static object MIpx5w6WHo()
        {
            return null;
        }

        internal static object OGDxW6PmS9()
        {
            return null;
        }

        internal static object qB9W3a5NPI()
        {
            return null;
        }

        internal static object WjTWNd0WfM()
        {
            return null;
        }

        internal static object qHQWfUOsiO()
        {
            return null;
        }
    }
}
