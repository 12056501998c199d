namespace SuperDog
{
    /// <summary>
    /// Stand-in for the SuperDog SDK's feature id (a licence service that can't be had here).
    /// </summary>
    public struct DogFeature
    {
        readonly int feature;

        DogFeature(int feature)
        {
            this.feature = feature;
        }

        public static DogFeature FromFeature(int feature)
        {
            return new DogFeature(feature);
        }
    }
}
