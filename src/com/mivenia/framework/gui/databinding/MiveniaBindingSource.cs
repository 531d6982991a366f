using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding.interfaces;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.databinding
{
    /// <summary>
    /// Provides the base class for all Mivenia Data Binding Source. This class inherits from the .NET Framework
    /// BindingSource class and provides additional methods and properties that are used to do standard Mivenia
    /// single row data bindings.
    /// </summary>
    /// <remarks>
    /// A PBS is normaly used in a data entry form or some type of context whereby the user is editing
    /// or viewing a subset of the data related to the DataSource.
    /// </remarks>
    [DefaultProperty("DataSource")]
    [ComplexBindingProperties("DataSource", "DataMember")]
    public class MiveniaBindingSource : BindingSource, IBindingSource
    {
        #region Fields

        private object _lastParsedValue;
        private bool _updatingControl;
        private Type _boundType;
        private IMiveniaErrorProvider _errorProvider;
        private bool _ignoreMandatoryErrors;
        private BindingState _state;

        private readonly Dictionary<Binding, int> _bindings = new Dictionary<Binding, int>();
        // the value each control showed when last updated from or written to the data source
        private readonly Dictionary<Binding, object> _shownValues = new Dictionary<Binding, object>();

        // For each data source property with a syntax error, stores the
        // the error message and the last invalid value that the user entered
        private readonly Dictionary<String, String> _syntaxErrors = new Dictionary<String, String>();
        private readonly Dictionary<String, Object> _syntaxErrorValues = new Dictionary<String, Object>();

        #endregion

        #region Constructors

        /// <overloads>
        /// Initializes a new instance of the <see cref="MiveniaBindingSource"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the MiveniaBindingSource
        /// object.
        /// </summary>
        public MiveniaBindingSource() : base()
        {
            Initialize();
        }

        public MiveniaBindingSource(IContainer container) : base(container)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance bound to the given data source and data member.
        /// </summary>
        /// <param name="dataSource">The data source for the binding source.</param>
        /// <param name="dataMember">The specific column or list name within the data source.</param>
        public MiveniaBindingSource(Object dataSource, String dataMember) : base(dataSource,dataMember)
        {
            Initialize();
        }


        #endregion

        #region Events

        /// <summary>
        /// Raised just after the DataSource has been successfully updated for every
        /// binding in the Bindings collection, whether they are in error or not.
        /// </summary>
        public event EventHandler DataSourceUpdated;

        protected virtual void OnDataSourceUpdated()
        {
            if (DataSourceUpdated != null)
                DataSourceUpdated(this, EventArgs.Empty);
        }

        #endregion

        #region Methods

        #region Methods - Setup and initialisation.

        private void Initialize()
        {
            this.CurrencyManager.Bindings.CollectionChanged += HandleBindingsCollectionChanged;
            _state = BindingState.Normal;
        }


        #endregion

        #endregion


        #region Properties - IPBS

        /// <summary>
        /// Gets or sets an object that is used to display error messages in the associated
        /// UI controls bound to the data source.
        /// </summary>
        /// <value>
        /// A Mivenia Error Provider that is used to display error information to the user of the
        /// controls bound to the data source.
        /// </value>
        [DefaultValue(null)]
        public IMiveniaErrorProvider ErrorProvider
        {
            get { return _errorProvider; }
            set { _errorProvider = value; }
        }


        /// <summary>
        /// Disconnects the binding source from the original data source.
        /// </summary>
        /// <remarks>
        /// The binding source will be disconnected from the original data source and the
        /// data source will be reset to the last type that was bound. Since the MiveniaBindingSource is often
        /// constantly reused we dont want it to hold a reference to the last data source that the user
        /// was looking at since it may be associated with other databound controls and cause memory leaks.
        /// </remarks>
        public void Unbind()
        {
            DataSource = null;
        }


        /// <summary>
        /// Gets a value indicating the state of the binding source.
        /// </summary>
        /// <value>
        /// One of <see cref="BindingState"/> enumerated list of values.
        /// </value>
        /// <remarks>
        /// Use this method to interogate state of the binding in terms of:
        ///
        /// <list type="bullet">
        ///     <item>
        ///         <description>
        ///             Has this binding been modified by the user?
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <description>
        ///             Is this binding in a state of error?
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <description>
        ///             Is this data in the databound controls considered to contain warnings?
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <description>
        ///             Is this data in the databound controls considered to contain information?
        ///         </description>
        ///     </item>
        /// </list>
        ///
        /// </remarks>
        public BindingState State
        {
            get
            {
                DeferredValidateAll();
                return _state;
            }
        }


        /// <summary>
        /// Gets a value indicating whether any of the controls bound to
        /// the data source have errors.
        /// </summary>
        /// <value>
        /// True if at least one bound control has an error.
        /// </value>
        public bool HasErrors
        {
            get
            {
                DeferredValidateAll();
                return BindingStateUtils.HasErrors(_state);
            }
        }

        /// <summary>
        /// Gets a value indicating whether any of the controls bound to the
        /// data source has a warning error.
        /// </summary>
        /// <value>
        /// True if at least one bound control has a 'Warning' error.
        /// </value>
        public bool HasWarnings
        {
            get
            {
                DeferredValidateAll();
                return ((_state & BindingState.HasWarnings) == BindingState.HasWarnings);
            }
        }

        /// <summary>
        /// Gets a value indicating whether any of the controls bound to the
        /// data source has an 'Info' error.
        /// </summary>
        /// <value>
        /// True if at least one bound control has an 'Info' error.
        /// </value>
        public bool HasInfos
        {
            get
            {
                DeferredValidateAll();
                return ((_state & BindingState.HasInfos) == BindingState.HasInfos);
            }
        }

        /// <summary>
        /// Sets whether mandatory error messages should be ignored or not.
        /// </summary>
        /// <value>
        /// True if mandatory errors are to be ignored (not reported).
        /// </value>
        /// <remarks>
        /// Use this method to determine whether you wish your application to
        /// enforce mandatory error checking on the controls bound to this PBS.
        /// If IgnoreMandatoryErrors is true, it will suppress the interpretation
        /// of mandatory errors. The details are as follows:
        ///
        /// <list type="bullet">
        ///     <item>
        ///         <description>
        ///             If a bound control reports mandatory errors, the
        ///             Mivenia Bindings to that control will not be marked
        ///             to contain errors.
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <description>
        ///             When you call <see cref="HasErrors"/>, <see cref="HasWarnings"/>
        ///             etc. the state of mandatory errors will not be included.
        ///         </description>
        ///     </item>
        /// </list>
        ///
        /// For applications that enforce data validation with a 'Save'
        /// method on a form or control, this method can be useful to enable
        /// or disable the enforcement of a select group of validation criteria
        /// (in this case mandatory checking) when that save is done.
        ///
        /// </remarks>
        public bool IgnoreMandatoryErrors
        {
            get { return _ignoreMandatoryErrors; }
            set { _ignoreMandatoryErrors = value; }
        }

        /// <summary>
        /// Gets whether the data contained in the bindings managed by this binding source
        /// have changed since the data source was last set.
        ///
        /// For example, if you have bound a numeric text box control to a decimal value using
        /// the PBS and you user enters a value then the IsDirty property will become true becuase
        /// the data in the control has been written to the data source. If other modifications are
        /// made at anytime during the lifetime of the PBS then data will continue to be considered
        /// modified. This will only toggle back if the OnDataSourceChanged
        /// event is triggered by setting either <see cref="DataSource"/> or <see cref="IBindingSource.Unbind"/> method.
        /// </summary>
        /// <value>
        /// True if the data in the bound controls has changed.
        /// </value>
        /// <remarks>
        /// <p>
        /// <b>NOTE:</b> If there is an error condition placed on any of the fields as parsed within the currency manager then the
        /// data will be considered modified.
        /// </p>
        /// </remarks>
        public bool IsDirty
        {
            get { return ((_state & BindingState.IsDirty) == BindingState.IsDirty); }
        }




        /// <summary>
        /// Reinitializes each of the bound controls by reading the bound value
        /// from the data target into the bound controls.
        /// </summary>
        ///
        /// <remarks>
        /// This method will call <see cref="System.Windows.Forms.Binding.ReadValue"/>, which triggers the Format
        /// event on every binding. Any stored syntax errors are cleared, every bound control is then
        /// revalidated and <see cref="StateChanged"/> is raised if the state has changed.
        /// </remarks>
        public void Refresh()
        {
            BindingState old = _state;

            _state &= BindingState.IsDirty;
            _syntaxErrorValues.Clear();
            foreach (Binding b in this.CurrencyManager.Bindings)
            {
                ClearSyntaxError(b);
                ISyntaxErrorProvider syntaxProvider = b.Control as ISyntaxErrorProvider;
                if (syntaxProvider != null)
                {
                    syntaxProvider.ResetSyntaxError();
                }
                b.ReadValue();
            }
            ValidateAll();


            CheckForStateChange(old);
        }


        /// <summary>
        /// Writes the pending input to the data source and ends the edit of the current item.
        /// </summary>
        /// <remarks>
        /// Mono's EndEdit doesn't write the controls' values as .NET's does: each control whose value
        /// changed since it was shown is written here.
        /// </remarks>
        public new void EndEdit()
        {
            if (!_updatingControl)
            {
                foreach (Binding b in this.CurrencyManager.Bindings)
                {
                    WritePendingValue(b);
                }
            }
            base.EndEdit();
        }

        private void WritePendingValue(Binding b)
        {
            object shown;
            _shownValues.TryGetValue(b, out shown);
            if (b.DataSourceUpdateMode == DataSourceUpdateMode.OnValidation && b.Control != null && !Equals(shown, ControlValue(b)))
                b.WriteValue();
        }

        /// <summary>
        /// Validates the Binding Source.
        /// </summary>
        public void Revalidate()
        {
            DeferredValidateAll();
        }

        /// <summary>
        /// Reads the bound data source values back into the bound controls and revalidates them.
        /// </summary>
        /// <remarks>
        /// Bindings whose property has a syntax error are skipped, so the invalid value the
        /// user entered stays in the control.
        /// </remarks>
        public void Update()
        {
            // A binding with a syntax error keeps the invalid value in its control
            // instead of having it overwritten by the data source value.
            foreach (Binding b in this.CurrencyManager.Bindings)
            {
                if (!HasSyntaxError(b.BindingMemberInfo.BindingMember))
                {
                    b.ReadValue();
                }
            }
            DeferredValidateAll();
        }

        /// <summary>
        /// Reads the bound data source values back into the given control and revalidates.
        /// </summary>
        public void Update(Control ctrl)
        {
            foreach (Binding b in this.CurrencyManager.Bindings)
            {
                if (ReferenceEquals(b.Control,ctrl))
                {
                    if (!HasSyntaxError(b.BindingMemberInfo.BindingMember))
                    {
                        b.ReadValue();
                    }
                }
            }
            DeferredValidateAll();
        }

        /// <summary>
        /// Returns a collection of bindings that are constructed from
        /// this PBS.
        /// </summary>
        public IEnumerable<IDataBinding> Bindings
        {
            get
            {
                foreach (Binding binding in this.CurrencyManager.Bindings)
                {
                    yield return new BindingInfo(binding);
                }
            }
        }

        /// <summary>
        /// Raised whenever the state of the PBS has changed. This can include
        /// calls to <see cref="Update()"/>, <see cref="Refresh"/>, <see cref="Revalidate"/>,
        /// or a change of the Enabled or Visible state of a bound control.
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>
        /// Triggers the state changed event indicating that the PBS
        /// state has altered. All of it's controls maybe have been revalidated.
        /// </summary>
        protected virtual void OnStateChanged()
        {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }

        private void CheckForStateChange(BindingState oldState)
        {
            if (oldState != _state)
                OnStateChanged();
        }
        #endregion


        #region BindingSource Overload

        /// <summary>
        /// Gets or sets the object containing the data that this PBS binds to.
        /// </summary>
        /// <value>
        /// An object that represents the data source of this BindingSource.
        /// </value>
        /// <remarks>
        /// Setting the value to null binds to the last type that was set as data source.
        /// </remarks>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // Bail out if we are binding to the same object
                if (ReferenceEquals(value,base.DataSource))
                    return;

                BindingState oldState = _state;
                // Reset the bound controls
                foreach (Binding b in this.CurrencyManager.Bindings)
                {
                    ISyntaxErrorProvider syntaxErrorProvider = b.Control as ISyntaxErrorProvider;
                    if (syntaxErrorProvider != null)
                    {
                        syntaxErrorProvider.ResetSyntaxError();
                    }
                    if (b.Control != null)
                    {
                        PropertyInfo pi = b.Control.GetType().GetProperty(b.PropertyName);
                        if (pi != null && typeof(ICollection).IsAssignableFrom(pi.PropertyType))
                        {
                            pi.SetValue(b.Control, null, null);
                        }
                    }
                }
                _syntaxErrors.Clear();
                _syntaxErrorValues.Clear();
                _state = BindingState.Normal;

                if (value == null)
                {
                    value = _boundType;
                }
                else if (value is Type)
                {
                    _boundType = (Type)value;
                }

                base.DataSource = value;
                CheckForStateChange(oldState);
            }
        }

        /// <summary>
        /// Clears the dirty flag and revalidates after the data source has changed.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            ClearDirtyFlag();
            DeferredValidateAll();
        }


        /// <summary>
        /// Records the outcome of every data source update and revalidates.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnBindingComplete(BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate)
            {
                HandleDataSourceUpdate(e.Binding, e.BindingCompleteState, e.ErrorText);
                DeferredValidateAll();
            }
            e.Cancel = false;
        }

        private void HandleDataSourceUpdate(
            Binding binding, BindingCompleteState state, string errorText)
        {
            Control control = binding.Control;
            BindingMemberInfo info = binding.BindingMemberInfo;
            string boundMember = info.BindingMember;

            if (state == BindingCompleteState.Exception)
            {
                WriteNullValue(binding);
                _syntaxErrors[boundMember] = errorText;
                _syntaxErrorValues[boundMember] = _lastParsedValue;
            }
            else if (state == BindingCompleteState.Success || state == BindingCompleteState.DataError)
            {
                ISyntaxErrorProvider syntaxErrorProvider = control as ISyntaxErrorProvider;
                if (syntaxErrorProvider != null && syntaxErrorProvider.HasSyntaxError)
                {
                    WriteNullValue(binding);
                    _syntaxErrors[boundMember] = syntaxErrorProvider.SyntaxErrorMessage;
                }
                else
                {
                    ClearSyntaxError(boundMember);
                }
                // Mono doesn't show the new value in the other controls bound to the same member.
                foreach (Binding other in this.CurrencyManager.Bindings)
                {
                    if (other != binding && other.BindingMemberInfo.BindingMember == boundMember)
                        other.ReadValue();
                }
            }
            SetDirtyFlag();
            OnDataSourceUpdated();
        }

        #endregion

        public void LanguageChange()
        {
            foreach(Binding binding in CurrencyManager.Bindings)
            {
                Control control = binding.Control;
                if (control != null && control is EnumComboBox)
                {
                    EnumComboBox enumComboBox = (EnumComboBox) control;
                    enumComboBox.ChangeLanguage();
                }
            }
        }

        #region Methods - Validation

        // Validate each enabled bound control
        private void ValidateAll()
        {
            // Clear the existing messages
            foreach (Binding b in this.CurrencyManager.Bindings)
            {
                ClearMessages(b.Control);
            }

            // Add the rest
            foreach (Binding b in this.CurrencyManager.Bindings)
            {
                Control c = b.Control;
                BindingMemberInfo info = b.BindingMemberInfo;
                string boundMember = info.BindingMember;
                if (c != null && c.Enabled)
                {
                    if (!HasSyntaxError(boundMember))
                    {
                        ValidateAndDisplayMessages(b);
                    }
                    else
                    {
                        DisplayMessages(c, boundMember, null);
                    }
                }
            }
        }

        //
        // Perform the appropriate validation on the control, as determined
        // by the IValidatingControl/object on this bound control and
        // display the appropriate logic messages for this control.
        private void ValidateAndDisplayMessages(Binding b)
        {
            Annotation annotations = null;
            Control ctrl = b.Control;
            BindingMemberInfo info = b.BindingMemberInfo;
            string boundMember = info.BindingMember;

            if (ctrl is IValidatingControl)
            {
                // Only primary bindings need message validation.
                if (BindingUtils.IsPrimaryBinding(b))
                {
                    annotations = ((IValidatingControl)ctrl).Validate();
                }
            }

            else
            {
                // Otherwise validate the bound property of the data object
                IList<ValidationResult> results = ObjectValidation.Validate(DataSource, boundMember);
                annotations = Annotation.Create(results);
            }

            DisplayMessages(ctrl, boundMember, annotations);
        }

        private void ClearSyntaxError(Binding binding)
        {
            BindingMemberInfo info = binding.BindingMemberInfo;
            string boundMember = info.BindingMember;
            ClearSyntaxError(boundMember);
        }

        private void ClearSyntaxError(string boundMember)
        {
            if (_syntaxErrors.ContainsKey(boundMember))
            {
                _syntaxErrors.Remove(boundMember);
            }
        }

        private bool HasSyntaxError(string boundMember)
        {
            return _syntaxErrors.ContainsKey(boundMember);
        }

        private string GetSyntaxError(string boundMember)
        {
            string errMsg;
            _syntaxErrors.TryGetValue(boundMember, out errMsg);
            return errMsg;
        }


        // Clear the messages of the control in the error provider.
        private void ClearMessages(Control control)
        {
            if (_errorProvider != null)
            {
                _errorProvider.ClearErrors(control);
            }
        }


        // Attach logic validation messages to the control and the error provider
        private void DisplayMessages(Control control, string boundMember, Annotation msg)
        {
            // A syntax error, stored when the value could not be written to the
            // data source, takes the place of any logic messages.
            string syntaxErrMsg = GetSyntaxError(boundMember);
            if (syntaxErrMsg != null)
            {
                if (_errorProvider != null)
                {
                    msg = Annotation.Create(BindingState.HasOtherErrors, syntaxErrMsg);
                }
                _state |= BindingState.HasOtherErrors;
            }
            else
            {
                if (msg != null && _ignoreMandatoryErrors)
                    msg = msg.WithoutMandatoryErrors;

                // Accumulate error types
                if (msg != null)
                    _state |= msg.State;

            }
            if (_errorProvider != null)
            {
                // Now display the final view
                _errorProvider.SetErrors(control, msg);
            }
        }


        private void WriteNullValue(Binding binding)
        {
            // Write a special value to the corresponding property in
            // the data source so the validation manager knows a property
            // has changed.
            object ds = DataSource;
            Type dsType = ds.GetType();
            Type type = dsType;
            BindingMemberInfo info = binding.BindingMemberInfo;
            PropertyInfo pi = type.GetProperty(info.BindingMember);
            object value = null;
            if (pi.PropertyType.IsValueType && Nullable.GetUnderlyingType(pi.PropertyType) == null)
            {
                // For value types, there is no reasonable value to use as a
                // dummy here, since a value type is not nullable. We use
                // NaN for double, MinValue for decimal and DateTime.
                if (pi.PropertyType == typeof(double))
                    value = double.NaN;
                else if (pi.PropertyType == typeof(decimal))
                    value = Decimal.MinValue;
                else if (pi.PropertyType == typeof(DateTime))
                    value = DateTime.MinValue;
            }
            pi.SetValue(ds, value, null);
        }

        private void HandleBindingsCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Add)
            {
                Binding add = e.Element as Binding;
                if (add != null && !_bindings.ContainsKey(add))
                {
                    _bindings.Add(add, 0);
                    OnBindingAdded(add);
                    add.Format += HandleFormat;
                    add.Parse += HandleParse;
                    // Mono drops the formattingEnabled of the Binding constructors (all bindings here
                    // pass true) and raises BindingComplete only on the binding, not on the binding source.
                    add.FormattingEnabled = true;
                    add.BindingComplete += HandleBindingComplete;
                    if (add.Control != null)
                    {
                        add.Control.EnabledChanged += HandleEnabledChanged;
                        add.Control.VisibleChanged += HandleVisibleChanged;
                        add.Control.Validating += HandleValidating;
                        EventDescriptor changed = TypeDescriptor.GetEvents(add.Control)[add.PropertyName + "Changed"];
                        if (changed != null)
                            changed.AddEventHandler(add.Control, new EventHandler(HandleControlValueChanged));
                    }
                    DeferredValidateAll();
                }
            }
        }

        // Mono writes each value it shows in a control straight back to the data source:
        // such an update between Format and the end of the control update is no user input.
        // Mono also writes a control's value on validation when it hasn't changed since the
        // control was updated or last written (.NET doesn't): nor is that input.
        private void HandleBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteContext == BindingCompleteContext.ControlUpdate)
            {
                _updatingControl = false;
                _shownValues[e.Binding] = ControlValue(e.Binding);
            }
            else if (!_updatingControl)
            {
                object value = ControlValue(e.Binding);
                if (!_shownValues.ContainsKey(e.Binding) || !Equals(_shownValues[e.Binding], value))
                {
                    _shownValues[e.Binding] = value;
                    OnBindingComplete(e);
                }
            }
        }

        // A value that code puts into a control without the focus is input as typing is: it is written at once.
        private void HandleControlValueChanged(object sender, EventArgs e)
        {
            if (_updatingControl || ((Control)sender).Focused)
                return;
            foreach (Binding b in this.CurrencyManager.Bindings)
            {
                if (ReferenceEquals(b.Control, sender))
                    WritePendingValue(b);
            }
        }

        // Mono keeps the focus in a control whose value couldn't be written, where .NET follows
        // OnBindingComplete: the binding source marks the control instead.
        private void HandleValidating(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
        }

        // The enum controls hand out a new wrapper on each read: their value is the wrapped enum value.
        private static object ControlValue(Binding binding)
        {
            object value = TypeDescriptor.GetProperties(binding.Control)[binding.PropertyName].GetValue(binding.Control);
            IEnumWrapper wrapper = value as IEnumWrapper;
            return wrapper != null ? wrapper.EnumValue : value;
        }

        private void HandleEnabledChanged(object sender, EventArgs e)
        {
            DeferredValidateAll();
        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            DeferredValidateAll();
        }

        #endregion

        #region Methods - Before/After Event notifications

        #region Methods - Metadata Change notification

        /// <summary>
        /// Raised whenever a new binding has been added to the bindings collection.
        /// </summary>
        public event EventHandler<BindingAddedEventArgs> BindingAdded;

        /// <summary>
        /// Raises the <see cref="BindingAdded"/> event.
        /// </summary>
        protected virtual void OnBindingAdded(Binding newBinding)
        {
            if (BindingAdded != null)
                BindingAdded(this, new BindingAddedEventArgs(new BindingInfo(newBinding)));
        }

        #endregion

        #endregion

        #region Methods - Dirty Flag handling

        // Revalidates all bindings, keeping only the dirty flag of the
        // current state.

        private void DeferredValidateAll()
        {
            BindingState old = _state;

            // Reset the state of the binding - except for dirty flag etc.
            _state &= BindingState.IsDirty;

            ValidateAll();
            CheckForStateChange(old);
        }

        public void ClearDirtyFlag()
        {
            BindingState old = _state;
            _state = _state & ~BindingState.IsDirty;
            CheckForStateChange(old);
        }

        /// <summary>
        /// Acts a hook for derived classes to cause modification to the MiveniaBindingSource
        /// being dirty flag. By calling this method, it triggers wider modifications to the appliction. You should avoid
        /// this if at all possible as it is intended to be used in various advanced scenarios where
        /// data entities are bound to the bindings collection.
        /// </summary>
        public void SetDirtyFlag()
        {
            BindingState old = _state;

            _state |= BindingState.IsDirty;
            
            CheckForStateChange(old);
        }

        #endregion

        // Shows the last invalid value the user entered for a property
        // that has a syntax error instead of the data source value.
        private void HandleFormat(object sender, ConvertEventArgs args)
        {
            _updatingControl = true;
            Binding b = (Binding)sender;
            BindingMemberInfo info = b.BindingMemberInfo;
            string boundMember = info.BindingMember;
            if (_syntaxErrorValues.ContainsKey(boundMember))
            {
                args.Value = _syntaxErrorValues[boundMember];
            }
        }

        // Remembers the parsed value and removes any stored invalid value for the property.
        private void HandleParse(object sender, ConvertEventArgs args)
        {
            Binding b = (Binding)sender;
            BindingMemberInfo info = b.BindingMemberInfo;
            string boundMember = info.BindingMember;
            _lastParsedValue = args.Value;
            if (_syntaxErrorValues.ContainsKey(boundMember))
            {
                _syntaxErrorValues.Remove(boundMember);
            }
        }

    }
}
