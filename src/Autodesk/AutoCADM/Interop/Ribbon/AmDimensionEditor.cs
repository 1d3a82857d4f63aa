/*
 * Ribbon commands for editing the active dimension, each implementing the WPF ICommand interface
 * so a ribbon control can bind to it. Each Execute asks Module1 for the active dimension id and
 * does nothing when it is null; otherwise it forwards that id to one Module1 operation, and the
 * two index-carrying commands also pass the index fixed at construction. Enablement is a
 * per-instance flag read by CanExecute and changed through SetCanExecute, which notifies bound
 * controls only when the value actually flips. Symbol insertion goes through the AmDimensionEditor
 * singleton, which looks up the active dimension again at the moment of insertion.
 */
using System;
using System.Windows.Input;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
    public class DimCloseCommand : ICommand
    {
        /// <summary>
        /// Raised by SetCanExecute so that controls bound to this command query CanExecute again
        /// and refresh their enabled state.
        /// </summary>
        public virtual event EventHandler CanExecuteChanged;

        /// <summary>
        /// Starts enabled, so the ribbon button is clickable until a caller passes false to
        /// SetCanExecute.
        /// </summary>
        bool mCanExecute = true;

        public void SetCanExecute(bool value)
        {
            // The equality guard means repeated calls with the same value raise no event; for
            // example, SetCanExecute(true) on a fresh instance is silent.
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // The target is resolved on each execution rather than when the command is bound, so a
            // click acts on whichever dimension is active at that moment.
            var dimId = Module1.getActiveDimensionId();
            // With no active dimension the click is a silent no-op. Execute does not consult
            // CanExecute, so this null check is its own guard.
            if (dimId != null)
                Module1.closeDim(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    public class CopyFromCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute = true;

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // Follows the same lookup-and-forward pattern as DimCloseCommand; only the Module1
            // operation differs.
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.startDimTransform(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    public class ApplyToCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute = true;

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // The active id is fetched again here, so the id queued is the one current at click
            // time.
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.queueApplyDim(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    public class AddPredTextCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute = true;

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // Without an active dimension nothing is added and no error is raised.
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.addUserDefinedPredText(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    public class DeletePredTextCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        /// <summary>
        /// Unlike most commands here, the initial enabled state comes from the constructor's
        /// canDelete argument rather than defaulting to true.
        /// </summary>
        bool mCanExecute;
        /// <summary>
        /// This is the position passed to deletePredText. It is fixed for the instance's lifetime,
        /// so each index needs its own command object.
        /// </summary>
        int mIndex;

        /// <summary>
        /// The fields are assigned directly, so no CanExecuteChanged event is raised for the
        /// initial state.
        /// </summary>
        public DeletePredTextCommand(int index, bool canDelete)
        {
            mCanExecute = canDelete;
            mIndex = index;
        }

        public virtual unsafe void Execute(object parameter)
        {
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.deletePredText(dimId, mIndex);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    public class SpecialSymbolCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute;
        /// <summary>
        /// This symbol index is handed unchanged to AmDimensionEditor.InsertSymbol.
        /// </summary>
        int mIndex;

        public SpecialSymbolCommand(int index)
        {
            // Always starts enabled; the index is the only value supplied by the caller.
            mCanExecute = true;
            mIndex = index;
        }

        public virtual unsafe void Execute(object parameter)
        {
            var dimId = Module1.getActiveDimensionId();
            // Besides an active dimension, canEditText must also report true. Short-circuit
            // evaluation keeps canEditText from being called with a null id.
            if (dimId != null && Module1.canEditText(dimId))
            {
                // InsertSymbol receives only the index and looks up the active dimension id
                // itself, repeating the null check.
                AmDimensionEditor.Instance.InsertSymbol(mIndex);
            }
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
		}
    }

    public class TextHomeCommand : ICommand
    {
        /// <summary>
        /// Members are ordered differently here but behave as in DimCloseCommand: the flag defaults
        /// to true and the event fires only on a change.
        /// </summary>
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.goTextHome(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        public virtual event EventHandler CanExecuteChanged;

        /// <summary>
        /// The field initializer runs before any member can be used, so CanExecute returns true
        /// until SetCanExecute(false) is called.
        /// </summary>
        bool mCanExecute = true;

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
		}
    }

    public class EditGeometryCommand : ICommand
    {
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // Like the other commands, this does nothing when no dimension is active.
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.goGeometry(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute = true;

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
		}
    }

    public class EditDimensionCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute = true;

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // The active id is looked up at click time and forwarded to goDimHome only when it is
            // non-null.
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.goDimHome(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    public class FitDialogCommand : ICommand
    {
        public virtual event EventHandler CanExecuteChanged;

        bool mCanExecute = true;

        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raise_CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public virtual unsafe void Execute(object parameter)
        {
            // The dialog is opened only for an existing active dimension; otherwise the click has
            // no effect.
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.openFitTextDialog(dimId);
        }

        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
        {
            EventHandler handler = CanExecuteChanged;
            handler?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// The editor of the active dimension; symbols go in at its current text position.
    /// </summary>
    public class AmDimensionEditor
    {
        /// <summary>
        /// Holds the single shared editor; it stays null until Instance is first read.
        /// </summary>
        static AmDimensionEditor m_instance;

        /// <summary>
        /// Created on first access without locking, like the ribbon tabs.
        /// </summary>
        public static AmDimensionEditor Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new AmDimensionEditor();
                return m_instance;
            }
        }

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain an editor.
        /// </summary>
        AmDimensionEditor()
        {
        }

        /// <summary>
        /// Looks up the active dimension again at call time and skips the insertion when there is
        /// none; the index is passed to insertDimSymbol unchanged.
        /// </summary>
        public void InsertSymbol(int index)
        {
            var dimId = Module1.getActiveDimensionId();
            if (dimId != null)
                Module1.insertDimSymbol(dimId, index);
        }
    }
}
