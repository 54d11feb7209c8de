/*
 * Carries a single status string, read through Info, to subscribers of the status and packet-count
 * events.
 */
using System;

namespace FenraNex
{
    public class StatusEventArgs : EventArgs
    {
        private String EventInfo;
        public String Info
        {
            get
            {
                return EventInfo;
            }
            set
            {
                EventInfo = value;
            }
            }
            public StatusEventArgs(string status)
            {
                EventInfo = status;
            }
        }
    }
