namespace Core {
    internal class MathConstants {
        public const double Pi = 3.141592653589793;
        public const double TwoPi = 6.283185307179586;
        public const float Epsilon = 0.0001f;
        public enum SignedOffset {
            MinusTwo = -2,
            MinusOne = -1,
            Zero = 0,
            PlusOne = 1,
            PlusTwo = 2
        }
        /// <summary>
        /// Converts degrees to radians: Pi / 180.
        /// </summary>
        private const double DegreesToRadians = 0.017453292519943295;
        private const double RadiansToDegrees = 57.29577951308232;
    }
}
