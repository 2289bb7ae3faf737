/*
 * Entry point that takes the centre, login and patient ids from the command line, checks each one
 * in turn and opens the MainScaricoGM window with them. Any missing, non-numeric or out-of-range
 * value shows an error box and ends the process with exit code 1, so the window never starts with
 * bad ids.
 */
using System;
using System.Windows.Forms;

namespace ScaricoDatiFenvoLin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // MAX_PARAM is 3, so at least three arguments are needed and any extra ones are
            // ignored. For example, "5 0 123" passes every check below.
            if (args.Length < (int)InputParams.MAX_PARAM)    //IDCENTRO,IDLOGIN,IDANA
            {
                MessageBox.Show("Parametri ingresso mancanti", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            int idCentro;
            if (!int.TryParse(args[(int)InputParams.IDCENTRO], out idCentro))
            {
                MessageBox.Show("IDCENTRO non valido", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            // Only the centre id must be positive; the login and patient ids also accept 0.
            if (idCentro <= 0)
            {
                MessageBox.Show("IDCENTRO deve essere > 0", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            int idLogin;
            if (!int.TryParse(args[(int)InputParams.IDLOGIN], out idLogin))
            {
                MessageBox.Show("IDLOGIN non valido", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            if (idLogin < 0)
            {
                MessageBox.Show("IDLOGIN deve essere >= 0", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            int idAna;
            if (!int.TryParse(args[(int)InputParams.IDANA], out idAna))
            {
                MessageBox.Show("IDANA non valido", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            if (idAna < 0)
            {
                MessageBox.Show("IDANA deve essere >= 0", "ScaricoDati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            Application.Run(new MainScaricoGM(idCentro, idLogin, idAna));
        }

        /// <summary>
        /// Positions of the arguments in args. MAX_PARAM takes the value after the last index, so
        /// it equals the number of required arguments.
        /// </summary>
        private enum InputParams : int
        {
            IDCENTRO = 0,
            IDLOGIN = 1,
            IDANA = 2,

            MAX_PARAM   //Da lasciare sempre per ultimo!
        }
    }
}
