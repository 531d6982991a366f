using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{

    /// <summary>
    /// This class implements a logic making its control disabled or enabled based upon how many items
    /// exist in the DataSource of the underlying control. This is useful in scenarios where invoking
    /// a method would not make sense for instance "Remove" on a list without any items or 
    /// similar methods on a grid's selected row whiere the selected row will never
    /// exist. This is a somewhat "greedy state" and can be instanciated by a list control or a grid.
    /// </summary>
    public class WinFormsDataSourceListFillState : AbstractWinFormsState
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsDataSourceListFillState));

        private readonly ListControl _listControl;
        private readonly DataGrid _gridControl;
        private BindingManagerBase _bindingManager;
        private readonly int _threshold;

        /// <summary>
        /// Constructor using a <code>Windows.Forms.ListControl</code>. A control is arranging
        /// it's selected rows around a datasource. This state manager is manipulating the control
        /// and therefore the context holding the control should be considered in a "State or Manipulator"
        /// pattern. The state manager would likely be manipulating a Button or similar command structure.
        /// <p>The recommended use of this state is with <code>Adapters</code> that controls finctions such as 
        /// visual enablement and such.
        /// </p>
        /// </summary>
        /// <param name="pControl">ListControl manipulated by this</param>
        public WinFormsDataSourceListFillState(ListControl pControl)
            : this(pControl, 1)
        {
        }

        /// <summary>
        /// Constructor using a <code>Windows.Forms.ListControl</code>. This constructor
        /// expects a given threshold shaping the transition where the state should go
        /// active. If threshold is 1 (the default) the state becomes active as 
        /// soon as there are at least 1 item in the underlying datasource. Using a 
        /// threshold = 2 would make the state active as soon as there are at 
        /// least 2 entries in the data source.
        /// </summary>
        /// <param name="pControl">ListControl manipulated by this</param>
        /// <param name="pThreshold">Integer value controlling the threshold of state change</param>
        public WinFormsDataSourceListFillState(ListControl pControl, int pThreshold)
            : base(pControl)
        {
            _listControl = pControl;
            _threshold = pThreshold;

            //register state based on pControl.DataSource.Count
            IsEnabledInternal = InternalState;

            //register to the DataSource property changed event
            SubscribeToEvent(pControl, "DataSourceChanged", new EventHandler(HandleDataSourceChanged));
        }

        /// <summary>
        /// Constructor using a <code>Windows.Forms.DataGrid</code>. A grid is arranging
        /// it's selected rows around a datasource. This state manager is manipulating the grid
        /// and therefore the context holding the grid should be considered in a "State or Manipulator"
        /// pattern. The state manager would likely be manipulating a Button or similar command structure.
        /// <p>The recommended use of this state is with <code>Adapters</code> that controls finctions such as 
        /// visual enablement and such.
        /// </p>
        /// </summary>
        /// <param name="pControl">DataGrid manipulated by this</param>
        public WinFormsDataSourceListFillState(DataGrid pControl)
            : this(pControl, 1)
        {
        }

        /// <summary>
        /// Constructor using a <code>Windows.Forms.DataGrid</code>. The binding
        /// is maintained with the state class body where we inspect valid DataSource
        /// and "selected item index" to determine the state. This constructor
        /// expects a given threshold shaping the transition where the state should go
        /// active. If threshold is 1 (the default) the state becomes active as 
        /// soon as there are at least 1 item in the underlying datasource. Thresholds
        /// above 1 are not supported and this constructor therefore raises an ArgumentException.
        /// </summary>
        /// <param name="pControl">DataGrid manipulated by this</param>
        /// <param name="pThreshold">Integer value controlling the threshold of state change</param>
        public WinFormsDataSourceListFillState(DataGrid pControl, int pThreshold)
            : base(pControl)
        {
            //there are no simple way to determine how many entries are there "over current row"
            if (pThreshold > 1)
            {
                throw new ArgumentException("Threshold above 1 is not supported");
            }

            _gridControl = pControl;
            _threshold = pThreshold;

            //register state based on pControl.DataSource.Count
            IsEnabledInternal = InternalState;

            //register to the DataSource property changed event
            SubscribeToEvent(pControl, "DataSourceChanged", new EventHandler(HandleDataSourceChangedDG));

            UpdateBindingManager();
        }

        /// <summary>
        /// Get the threshold for this instance.
        /// </summary>
        public int Threshold
        {
            get
            {
                return _threshold;
            }
        }

        /// <summary>
        /// Returns whether the number of items in the datasource reaches the threshold. For a grid
        /// bound to something that is not a list, a current row counts as one item.
        /// </summary>
        protected override bool InternalState
        {
            get
            {
                int items = 0;
                if (_listControl != null)
                {
                    ICollection list = (ICollection)_listControl.DataSource;
                    items = list == null ? 0 : list.Count;
                }
                else
                {
                    IBindingList iblist = _gridControl.DataSource as IBindingList;
                    IList collection = _gridControl.DataSource as IList;

                    if (iblist != null)
                    {
                        items = iblist.Count;
                    }
                    else if (collection != null)
                    {
                        items = collection.Count;
                    }
                    else
                    {
                        items = _gridControl.CurrentRowIndex == -1 ? 0 : 1;
                    }
                }
                return items >= _threshold;
            }
        }

        protected override void SetReason()
        {
            if (_listControl == null)
            {
                ChangeReasonInternal = _gridControl;
            }
            else
            {
                ChangeReasonInternal = _listControl;
            }
        }

        /// <summary>
        /// Method handling the data source change of the list control and
        /// reevaluating the state.
        /// </summary>
        /// <param name="sender">Origin of event</param>
        /// <param name="args">Event details (none in this case)</param>
        protected virtual void HandleDataSourceChanged(object sender, System.EventArgs args)
        {
            CheckStateChange();
        }

        protected virtual void UpdateBindingManager()
        {
            //look up the binding manager for the current data source
            BindingContext bindingContext = _gridControl.BindingContext;
            BindingManagerBase bindingManager = null;
            if (bindingContext != null)
            {
                bindingManager = bindingContext[_gridControl.DataSource, _gridControl.DataMember];
            }

            //check for diffs
            if (_bindingManager != bindingManager)
            {
                //unsubscribe from obsolete events
                if (_bindingManager != null)
                {
                    _bindingManager.PositionChanged -= new System.EventHandler(this.HandlePositionChanged);
                }

                //subscribe to new events
                if (bindingManager != null)
                {
                    bindingManager.PositionChanged += new System.EventHandler(this.HandlePositionChanged);
                }

                //update state
                _bindingManager = bindingManager;
            }
        }

        /// <summary>
        /// Handles a data source change of the grid: the state is reevaluated and
        /// the binding manager whose position is monitored is replaced.
        /// </summary>
        /// <param name="sender">Reference to selected grid</param>
        /// <param name="args">Event args</param>
        protected virtual void HandleDataSourceChangedDG(object sender, System.EventArgs args)
        {
            CheckStateChange();
            UpdateBindingManager();
        }

        /// <summary>
        /// Handle a position change of the BindingManagerBase attached to the grid
        /// by reevaluating the state.
        /// </summary>
        /// <param name="sender">Reference to manager generating the event</param>
        /// <param name="args">Event args</param>
        protected virtual void HandlePositionChanged(object sender, System.EventArgs args)
        {
            CheckStateChange();
        }
    }
}
