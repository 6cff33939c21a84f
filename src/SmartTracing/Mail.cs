using System;
using System.Net.Mail;
using System.Diagnostics;
using System.Net.Mime;
using System.Collections.ObjectModel;
namespace SmartTracing
{
    class Mail
    {
        public string SmtpServer
        {
            get
            {
                return _smtpServer;
            }
            set
            {
                _smtpServer = value;
            }
        }
        public string Sender
        {
            get
            {
                return _sender;
            }
            set
            {
                _sender = value;
            }
        }
        public string Receiver
        {
            get
            {
                return _receiver;
            }
            set
            {
                _receiver = value;
            }
        }
        public string Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }
        public string Cc
        {
            get
            {
                return _cc;
            }
            set
            {
                _cc = value;
            }
        }
        public string Bcc
        {
            get
            {
                return _bcc;
            }
            set
            {
                _bcc = value;
            }
        }
        public Collection<string> Attachments
        {
            get
            {
                return _attachments;
            }
            set
            {
                _attachments = value;
            }
        }

        private string _smtpServer = "";
        private string _sender = "";
        private string _receiver = "";
        private string _body = "";
        private string _subject = "";
        private string _cc = "";
        private string _bcc = "";
        private Collection<string> _attachments = null;
        /// <summary>
        /// Each send gets a new client, since a client takes one send at a time and the send
        /// before may still be running.
        /// </summary>
        protected SmtpClient _client = null;
        protected MailMessage _message = null;
        /// <summary>
        /// Returns GeneralFailure without touching the client when sender, receiver or server is
        /// null or empty; Subject, Body, Cc and Bcc may stay empty, and Cc and Bcc are never added
        /// to the message.
        /// </summary>
        public SmtpStatusCode Send()
        {
            SmtpStatusCode err;
            if (_sender == null || _receiver == null || _smtpServer == null)
            {
                err = SmtpStatusCode.GeneralFailure;return err;
            }
            if (_sender == string.Empty || _receiver == string.Empty || _smtpServer == string.Empty)
            {
                err = SmtpStatusCode.GeneralFailure; return err;
            }
            
            try
            {
               
                _client = new SmtpClient();
                _client.Host = _smtpServer;
                // A new message replaces the previous one on every call, so attachments do not
                // accumulate across sends; the previous one is released by its own send.
                _message = null;
                _message = new MailMessage(_sender, _receiver, _subject, _body);
                Attachment attach;
               
                if (_attachments != null)
                {
                    // Each path is opened as it is added; a missing or unreadable file throws,
                    // lands in the general catch and reports TransactionFailed with nothing sent,
                    // and the files opened before it are closed again.
                    foreach (string path in _attachments)
                    {
                        attach = new Attachment(path);
                        _message.Attachments.Add(attach);
                    }
                }
                string userState = "Message";
                // The message and its attachment files are released once its send has ended; Mono
                // leaves the attachments open when the message is disposed, so they go first.
                MailMessage sent = _message;
                _client.SendCompleted += delegate { sent.Attachments.Dispose(); sent.Dispose(); };
                // SendAsync only queues the message, so Ok here means the send was started, not
                // delivered; delivery failures surface later, not through this return value.
                _client.SendAsync(_message, userState);
                err = SmtpStatusCode.Ok;
            }
            catch (SmtpFailedRecipientsException fails)
            {
                Trace.WriteLine(fails.Message);
                err=fails.StatusCode;
            }
            catch (Exception)
            {
                err = SmtpStatusCode.TransactionFailed;
            }
            if (err != SmtpStatusCode.Ok && _message != null)
            {
                _message.Attachments.Dispose();
                _message.Dispose();
            }
            return err;
        }


    }
}
