/*
 * Holds a settable signal value and channel number for one reading. A new instance starts at
 * signal 100 and channel 0 until a caller assigns them.
 */
namespace WifiScanner
{
    public class ChannelStrength
    {
        private double _signal;
        private int _channel;
        
        public ChannelStrength() {
            _signal = 100;
            _channel = 0;
        }

        public double Signal
        {
            get { return _signal;  }
            set { _signal = value; }
        }
        public int Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
    }
}
