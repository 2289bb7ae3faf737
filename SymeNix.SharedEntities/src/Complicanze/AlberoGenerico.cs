/*
 * Wraps one value of type T as a node of an observable tree. Nodo holds the value, Figli holds
 * child nodes of the same type, and IsPreferita and IsExpanded are per-node display flags. Every
 * setter raises PropertyChanged with its property name, so a bound view refreshes when a value, a
 * flag or the whole child collection is replaced.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SymeNix.SharedEntities.Complicanze
{
    public class AlberoGenerico<T> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string info)
        {
            // The null check skips raising when no handler is attached, because invoking the event
            // then would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        public AlberoGenerico(T nodo)
        {
            Nodo = nodo;
            // Figli starts empty, not null, so a new leaf can be walked or given children at once.
            Figli = new ObservableCollection<AlberoGenerico<T>>();
        }

        private T m_Nodo;
        public T Nodo
        {
            get { return m_Nodo; }
            set
            {
                m_Nodo = value;
                OnPropertyChanged("Nodo");
            }
        }

        private bool m_IsPreferita;
        public bool IsPreferita
        {
            get { return m_IsPreferita; }
            set
            {
                m_IsPreferita = value;
                OnPropertyChanged("IsPreferita");
            }
        }

        private bool m_IsExpanded;
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        private ObservableCollection<AlberoGenerico<T>> m_Figli;
        public ObservableCollection<AlberoGenerico<T>> Figli
        {
            get { return m_Figli; }
            set
            {
                m_Figli = value;
                OnPropertyChanged("Figli");
            }
        }
    }
}
