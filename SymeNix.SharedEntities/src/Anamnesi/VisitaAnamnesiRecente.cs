/*
 * Holds a bindable summary of one recent anamnesis visit: its date, whether it has attachments,
 * and a status code. Each setter stores its value and then announces the change.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Anamnesi
{
  public class VisitaAnamnesiRecente : BaseModel
  {
    #region Members

    private DateTime m_Data;
    private Boolean m_HasAllegati;
    private Int16? m_Stato;
    
    #endregion

    #region Proprietà

    public DateTime Data
    {
      get { return this.m_Data; }
      set
      {
        this.m_Data = value;
        OnPropertyChanged("Data");
      }
    }

    public Boolean HasAllegati
    {
      get { return this.m_HasAllegati; }
      set
      {
        this.m_HasAllegati = value;
        OnPropertyChanged("HasAllegati");
      }
    }

    /// <summary>
    /// Stato is nullable, so a visit can have no status at all, and the class gives it no default
    /// value.
    /// </summary>
    public Int16? Stato
    {
      get { return this.m_Stato; }
      set
      {
        this.m_Stato = value;
        OnPropertyChanged("Stato");
      }
    }

    #endregion
  }
}
