using System;
using System.Net;
using System.Net.Mail;

namespace SymeNix.Core.Utilities
{
    public class SendMail
    {
        private static SendMail m_Instance;

        public static SendMail Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = CreateInstance();
                }
                return m_Instance;
            }
        }

        public SmtpClient Client { get; set; }

        /// <summary>
        /// Crea una nuova istanza del client SMTP
        /// </summary>
        /// <returns></returns>
        private static SendMail CreateInstance()
        {
            //Creazione di una nuova instanza
            var sendMail = new SendMail();

            //Parametri base di configurazione
            sendMail.Client = new SmtpClient();
            sendMail.Client.Port = 587;
            sendMail.Client.DeliveryMethod = SmtpDeliveryMethod.Network;
            sendMail.Client.UseDefaultCredentials = false;

            //Credenziali di accesso
            sendMail.Client.Credentials = new NetworkCredential(Cryptography.DecryptData("/YH2FeSgbFc="), Cryptography.DecryptData("dKlcCBpsOp9juoSxKPcw0o=="));

            //Attivazione della connessione SSL 
            sendMail.Client.EnableSsl = true;

            //Indirizzo URL dell'host
            sendMail.Client.Host = "smtp.gmail.com";

            //Ritorno dell'istanza allocata 
            return sendMail;
        }

        /// <summary>
        /// Crea una nuova istanza per la composizione di una email
        /// </summary>
        /// <param name="subject">Oggetto della mail</param>
        /// <returns></returns>
        public MailMessage CreateEmail(string subject)
        {
            //Allocazione di un nuovo messaggio 
            MailMessage mailMessage = new MailMessage(Cryptography.DecryptData("/YH2FeSgbFc="),Cryptography.DecryptData("/YH2FeSgbFc="));
            mailMessage.Subject = String.Format("{0} - {1}", "MEDICI", subject);

            //Restituzione del messaggio
            return mailMessage;
        }
    }
}
