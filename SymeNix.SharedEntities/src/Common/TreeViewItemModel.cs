/*
 * Models a node of a checkable tree whose three-state check value spreads down to descendants and
 * up to ancestors. The caller builds the nodes with empty child lists and fills them, then calls
 * Initialize on the root so every descendant gets its parent link. Setting IsChecked pushes a
 * definite value down and makes the parent recompute its state from its selectable children.
 * GetCheckedObjects then walks the tree to collect the payloads of the checked nodes.
 */
namespace SymeNix.SharedEntities.Common
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using SymeNix.Core.BaseClasses;

    #endregion Using Directives

    public class TreeViewItemModel : BaseModel
    {
        #region Private Fields

        /// <summary>
        /// Set only by the parent's Initialize. Until then, upward propagation stops at this node.
        /// </summary>
        private TreeViewItemModel _parent;

        /// <summary>
        /// Starts unchecked. Null means the selectable children disagree.
        /// </summary>
        private bool? _isChecked = false;

        private bool m_IsExpanded;

        #endregion Private Fields

        #region Public Constructors

        public TreeViewItemModel(string text, object obj = null, bool canSelect = true)
        {
            this.Text = text;
            this.Object = obj;
            this.CanSelect = canSelect;
            this.Children = new List<TreeViewItemModel>();
        }

        /// <summary>
        /// Must run after Children is complete. Children added later get no parent link unless this
        /// is called again.
        /// </summary>
        public void Initialize()
        {
            foreach (TreeViewItemModel child in this.Children)
            {
                child._parent = this;
                child.Initialize();
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public List<TreeViewItemModel> Children { get; set; }

        public string Text { get; private set; }

        public object Object { get; private set; }

        public bool CanSelect { get; private set; }

        public bool IsExpanded
        {
            get
            {
                return this.m_IsExpanded;
            }

            set
            {
                this.m_IsExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        public bool? IsChecked
        {
            get { return _isChecked; }
            set { this.SetIsChecked(value, true, true); }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// A non-selectable node ignores the request. Because it returns before recursing, it also
        /// keeps a parent's value away from its own descendants.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (!this.CanSelect)
            {
                return;
            }

            // Ends propagation once a node already holds the value, so repeated sets do nothing.
            if (value == _isChecked)
            {
                return;
            }

            _isChecked = value;

            // Only true or false flows down, so a null computed from below never overwrites the
            // children. Children are told not to update their parent, which is the node being set
            // now.
            if (updateChildren && _isChecked.HasValue)
            {
                this.Children.ForEach(c => c.SetIsChecked(_isChecked, true, false));
            }

            // The parent recomputes its state and may carry the change further up.
            if (updateParent && _parent != null)
            {
                _parent.VerifyCheckState();
            }

            this.OnPropertyChanged("IsChecked");
        }

        private void VerifyCheckState()
        {
            bool? state = null;

            var children = this.Children.Where(x => x.CanSelect).ToList();

            // Example: selectable children true, true give true; children true, false stop at the
            // second one and give null.
            for (var i = 0; i < children.Count; i++)
            {
                var current = children[i].IsChecked;

                if (i == 0)
                {
                    state = current;
                }
                else
                {
                    if (state != current)
                    {
                        state = null;
                        break;
                    }
                }
            }

            // The result is not pushed down, so the children keep their mixed values, but it is
            // passed further up.
            this.SetIsChecked(state, false, true);
        }

        /// <summary>
        /// Pre-order walk: this node first, then each child subtree, which is visited even when
        /// this node is unchecked. With includePartiallySelected, nodes in the null state are
        /// included. Nodes whose Object is null or not a T are skipped.
        /// </summary>
        public List<T> GetCheckedObjects<T>(bool includePartiallySelected = false)
        {
            List<T> l = new List<T>();
            if (this.IsChecked == true || (includePartiallySelected && this.IsChecked == null))
            {
                if (this.Object is T)
                {
                    l.Add((T)this.Object);
                }
            }

            foreach (TreeViewItemModel child in this.Children)
            {
                l.AddRange(child.GetCheckedObjects<T>(includePartiallySelected));
            }

            return l;
        }

        /// <summary>
        /// Returns Object cast to T and boxed as object, or null when Object is null or of another
        /// type.
        /// </summary>
        public object GetObject<T>()
        {
            if (this.Object is T)
            {
                return (T)this.Object;
            }

            return null;
        }

        #endregion Private Methods
    }
}
