/*
 * Serializable record of one log message, its stack trace and its type.
 */
using System;
using UnityEngine;

namespace Scripts_SelleNia.Debuging
{
    [Serializable]
    struct Log
    {
        public string Message;

        public string StackTrace;

        public LogType Type;
    }
}
