/*
 * Stores a fixed set of user options as named values under one per-user registry key. Load fills
 * an OptionData from the key and, when any read fails, writes the values it holds back so the key
 * exists for next time. Save writes all six values and shows a message box on failure.
 */
using System;
using Microsoft.Win32;

namespace SmartTracing {
    class RegData {
        const string _userRoot  = "HKEY_CURRENT_USER";
        const string _subKey    = "Software\\cyralio\\Smart Tracing";
        /// <summary>
        /// Registry.GetValue and SetValue take the full path with the hive name as its first
        /// segment.
        /// </summary>
        const string _keyName   = _userRoot + "\\" + _subKey;

        public struct OptionData
        {
            public int RecordTimeMark;
            public int TurnOffMonitor;
            public int WarningMessage;
            public String Sender;
            public String Receiver;
            public String SmtpServer;
        }

        // HKCU-Software\cyralio\Smart Tracing
        internal class OptionKey
        {
            public const string RECORD_TIME_MARK = "RecordTimeMark";
            public const string TURN_OFF_MONITOR = "TurnOffMonitor";
            public const string WARNING_MESSAGE = "WarningMessage";
            public const string SENDER = "Sender";
            public const string RECEIVER = "Reciver";
            public const string SMTP_SERVER = "SmtpServer";
        }

        public bool Load(out OptionData regData)
        {
            bool ret = false;
            OptionData data;

            // Defaults are set before the try so regData is fully assigned and the catch has
            // values to write even if the first read throws.
            data.TurnOffMonitor = 1;
            data.WarningMessage = 1;
            data.RecordTimeMark = 1;
            data.Sender = "";
            data.Receiver = "";
            data.SmtpServer = "";

            try
            {
                // GetValue returns the given default when the value name is absent but null when
                // the key is absent; unboxing null to int throws, as does a value of another type,
                // sending control to the catch.
                data.TurnOffMonitor = (int)Registry.GetValue(_keyName, OptionKey.TURN_OFF_MONITOR, 1);
                data.WarningMessage = (int)Registry.GetValue(_keyName, OptionKey.WARNING_MESSAGE, 1);
                data.RecordTimeMark = (int)Registry.GetValue(_keyName, OptionKey.RECORD_TIME_MARK, 1);
                data.Sender = (string)Registry.GetValue(_keyName, OptionKey.SENDER, "");
                data.Receiver = (string)Registry.GetValue(_keyName, OptionKey.RECEIVER, "");
                data.SmtpServer = (string)Registry.GetValue(_keyName, OptionKey.SMTP_SERVER, "");
                ret = true;
            }
            catch(Exception)
            {
                // Fields read before the failing one keep their stored values and the rest hold
                // defaults. SetValue creates the key if needed; an exception here leaves Load.
                Registry.SetValue(_keyName, OptionKey.TURN_OFF_MONITOR, data.TurnOffMonitor);
                Registry.SetValue(_keyName, OptionKey.WARNING_MESSAGE, data.WarningMessage);
                Registry.SetValue(_keyName, OptionKey.RECORD_TIME_MARK, data.RecordTimeMark);
                Registry.SetValue(_keyName, OptionKey.SENDER, data.Sender);
                Registry.SetValue(_keyName, OptionKey.RECEIVER, data.Receiver);
                Registry.SetValue(_keyName, OptionKey.SMTP_SERVER, data.SmtpServer);
            }

            regData = data;
            return ret;
        }

        public bool Save(OptionData data)
        {
            bool ret = false;

            try
            {
                Registry.SetValue(_keyName, OptionKey.TURN_OFF_MONITOR, data.TurnOffMonitor);
                Registry.SetValue(_keyName, OptionKey.WARNING_MESSAGE, data.WarningMessage);
                Registry.SetValue(_keyName, OptionKey.RECORD_TIME_MARK, data.RecordTimeMark);
                Registry.SetValue(_keyName, OptionKey.SENDER, data.Sender);
                Registry.SetValue(_keyName, OptionKey.RECEIVER, data.Receiver);
                Registry.SetValue(_keyName, OptionKey.SMTP_SERVER, data.SmtpServer);
                ret = true;
            }
            catch(Exception ex)
            {
                // Errors are shown rather than thrown, so the caller sees only false.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            return ret;
        }
    }
}
