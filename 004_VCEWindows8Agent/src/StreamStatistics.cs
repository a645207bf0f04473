/*
 * Plain value types for stream quality: a stream id plus value and reliability for the incoming
 * and outgoing directions.
 */
namespace VCEWindows8Agent
{
    public struct QualityRating
    {
        public struct Stream
        {
            public double value;
            public double reliability;
        }

        public Stream incoming;
        public Stream outgoing;
    }

    public struct StreamStatistics
    {
        public uint id;
        public QualityRating rating;
    }
}
