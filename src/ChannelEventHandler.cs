/*
 * Defines event arguments that carry one ChannelStrength object, exposed read-only, and a matching
 * delegate for handlers that receive them.
 */
using System;

namespace WifiScanner
{
    public class ChannelEventArgs : EventArgs
    {
        ChannelStrength _cs;

        public ChannelEventArgs(ChannelStrength cs)
        {
            _cs = cs;
        }

        public ChannelStrength ChannelStrength
        {
            get { return _cs; }
        }

    }

    public delegate void ChannelEventHandler(object sender, ChannelEventArgs e);

}
