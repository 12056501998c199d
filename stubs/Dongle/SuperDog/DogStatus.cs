namespace SuperDog
{
    /// <summary>
    /// Stand-in for the SuperDog SDK's status codes (a licence service that can't be had here): the codes
    /// its stand-in returns.
    /// </summary>
    public enum DogStatus
    {
        StatusOk = 0,
        DogNotFound = 1,
        NotLoggedIn = 2,
        InvalidVendorCode = 3,
        OutOfRange = 4,
    }
}
