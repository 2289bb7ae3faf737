/*
 * Describes a handled attachment type: its TipoAllegato, Estensione, an Icona BitmapImage and
 * whether to compress before saving. These are plain auto-properties with no notifications.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives


    #endregion Using Directives

    public class TipoAllegatoGestito
    {
        #region Public Properties

        public TipoAllegato TipoAllegato { get; set; }

        public string Estensione { get; set; }

        public System.Windows.Media.Imaging.BitmapImage Icona { get; set; }

        public bool ComprimiPrimaDiSalvare { get; set; }

        #endregion Public Properties
    }
}
