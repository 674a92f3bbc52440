/*
 * Keeps a coordinate pair in whichever unit it was given and converts it on read. LatLon stores a
 * flag saying whether its values are degrees or radians, and each getter either returns the stored
 * value or multiplies it by a Module1 conversion constant. LoranTD is a plain holder of four
 * public doubles, and PhantomLoranInterface has only an empty constructor.
 */
namespace PhantomLoran
{
    public class LatLon
    {
        private double _Lat;

        private double _Lon;

        /// <summary>
        /// True means _Lat and _Lon are in degrees and false means radians; it is set only in the
        /// constructor.
        /// </summary>
        private bool _InDegrees;

        /// <summary>
        /// The flag is marshalled as a single byte for interop callers.
        /// </summary>
        public LatLon(double lat, double lon, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool inDegrees)
        {
            this._Lat = lat;
            this._Lon = lon;
            this._InDegrees = inDegrees;
        }

        /// <summary>
        /// Returns the stored latitude unchanged when it is already in degrees and converts it
        /// otherwise; the other three getters follow the same pattern for their unit and component.
        /// </summary>
        public double GetLat_InDegrees()
        {
            double value;
            if (_InDegrees)
                value = _Lat;
            else value = _Lat * Module1.cnst_rad_to_deg_d;
            double result = value;
            return result;
        }

        public double GetLon_InDegrees()
        {
            double value;
            if (_InDegrees)
                value = _Lon;
            else value = _Lon * Module1.cnst_rad_to_deg_d;
            double result = value;
            return result;
        }

        public double GetLat_InRadians()
        {
            double value;
            if (_InDegrees)
                value = _Lat * Module1.cnst_deg_to_rad_d;
            else value = _Lat;
            double result = value;
            return result;
        }

        public double GetLon_InRadians()
        {
            double value;
            if (_InDegrees)
                value = _Lon * Module1.cnst_deg_to_rad_d;
            else value = _Lon;
            double result = value;
            return result;
        }
    }

    public class LoranTD
    {
        public double TD0;

        public double TD1;

        public double TD2;

        public double TD3;

        public LoranTD(double td0, double td1, double td2, double td3)
        {
            this.TD0 = td0;
            this.TD1 = td1;
            this.TD2 = td2;
            this.TD3 = td3;
        }

        /// <summary>
        /// Leaves all four values at 0.0.
        /// </summary>
        public LoranTD()
        {
        }
    }

    public class PhantomLoranInterface
    {
        public PhantomLoranInterface()
        {
        }
    }
}
