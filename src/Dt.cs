using System;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Base of every parameter, variable and category. A Dt is bound to a slot of a machine table
    /// (machineTable, tpos) when the device describes its tables; its value arrives as raw bytes
    /// (MachineValue) and an edit waits as NewTextValue until the device confirms the write.
    /// </summary>
    public class Dt
    {
        public Sl.SLPTR nkey;
        /// <summary>Index among the entries of the same key in one category, set by DtCat.Add.</summary>
        public int occ;
        public bool has_siblings;
        /// <summary>Whether the sibling number is separated from the name by a space.</summary>
        public bool indexSpace = true;
        public int sortprio;
        public DtCat cat;
        /// <summary>The grid row that shows this entry, set when the product screen builds it.</summary>
        public MultiGrid.Grid row;
        public bool loaded;
        public bool printable = true;
        public bool resettable;
        public bool last_change;
        public bool addedDynamically;
        public bool autorefresh;
        /// <summary>Token cost of writing this entry.</summary>
        public int cost;
        public string unit;
        public string customName;
        /// <summary>L10n key shown when the entry holds no value.</summary>
        public string notSet_string = "not set";
        public ushort machineTable;
        public int tpos;
        public ProductIO.PRGSTATE prgstate = ProductIO.PRGSTATE.IDLE;

        protected bool _dirty;
        protected string _newTextValue;
        private bool? _programmable;
        private bool _hasDefault;
        private byte[] _machineValue;

        /// <summary>Called with the owning product when the device delivered a value.</summary>
        public Action<TProduct, Dt> onDevUpdate;
        /// <summary>Called with the owning product when the user changed the pending value.</summary>
        public Action<TProduct, Dt> onUIUpdate;

        public event Action EventVarLoaded;
        public event Action EventVarSaved;
        /// <summary>Raised when an editor applied a user's change to an entry.</summary>
        public static event Action<Dt> EventUserChanged;

        public Dt(Sl.SLPTR _nkey)
        {
            nkey = _nkey;
        }

        public bool Displayed { get; set; } = true;

        /// <summary>Follows the category until set for this entry itself.</summary>
        public virtual bool IsProgrammable
        {
            get { return _programmable ?? (cat != null && cat.IsProgrammable); }
            set { _programmable = value; }
        }

        /// <summary>
        /// Cleared only when the device confirmed a write: the pending value then becomes the
        /// current one.
        /// </summary>
        public bool IsDirty
        {
            get { return _dirty; }
            set
            {
                bool saved = _dirty && !value;
                _dirty = value;
                if (saved)
                {
                    ApplyNewValue();
                    EventVarSaved?.Invoke();
                }
            }
        }

        public virtual string VarName
        {
            get { return customName ?? Misc.SlptrToString(nkey); }
        }

        public string FullName
        {
            get { return has_siblings ? VarName + (indexSpace ? " " : "") + (occ + 1) : VarName; }
        }

        public string FullNameWithUnit
        {
            get { return string.IsNullOrEmpty(GetUnit()) ? FullName : FullName + " [" + GetUnit() + "]"; }
        }

        /// <summary>Key of the entry in a saved configuration, e.g. IOPEN or IOPEN_1.</summary>
        public string SerializedName
        {
            get { return has_siblings ? nkey + "_" + occ : nkey.ToString(); }
        }

        public virtual MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.PlainVar(this, G.iSBusApp.EScalar);
        }

        public virtual bool IsSet
        {
            get { return loaded; }
        }

        public virtual bool HasDefault
        {
            get { return _hasDefault; }
            set { _hasDefault = value; }
        }

        public virtual bool DefaultDiffers()
        {
            return HasDefault && DefaultValue != TextValue;
        }

        protected virtual void ApplyNewValue()
        {
        }

        public virtual bool HasInvalidValue()
        {
            return false;
        }

        public virtual string NewTextValue
        {
            get { return _newTextValue; }
            set
            {
                _newTextValue = value;
                _dirty = true;
                Sig_onUIUpdate();
            }
        }

        public virtual string TextValue
        {
            get { return _machineValue == null ? "" : Misc.Hexdump(_machineValue); }
        }

        public virtual string SerializedValue
        {
            get { return TextValue; }
            set { NewTextValue = value; }
        }

        public virtual string DefaultValue
        {
            get { return ""; }
        }

        public virtual byte[] MachineValue
        {
            get { return _machineValue; }
            set
            {
                _machineValue = value;
                loaded = true;
            }
        }

        public virtual byte[] MachineDefaultValue
        {
            set { HasDefault = true; }
        }

        public virtual void SetupEditSuggestions(ComboBox cb)
        {
            cb.DropDownStyle = ComboBoxStyle.DropDown;
            cb.Text = IsDirty ? NewTextValue : TextValue;
        }

        public virtual void RestoreDefault()
        {
            NewTextValue = DefaultValue;
        }

        /// <summary>
        /// SETDATA (47): table id, then the slot or the key (chosen by fl_index_value), then the
        /// pending value's bytes.
        /// </summary>
        public virtual SlinkPacket UpdatePacket(TProduct product, SlinkPacket.sl2callback cb)
        {
            return new SlinkPacket(product.address, (byte)Sl.SLCMD.SETDATA,
                Misc.BaConcat(Misc.Le16mkba(machineTable), Misc.Le16mkba(product.fl_index_value ? (ushort)tpos : (ushort)nkey), MachineValue),
                cb);
        }

        public virtual string GetUnit()
        {
            return unit;
        }

        public string GetDefaultUnit()
        {
            return unit;
        }

        public void SetUnit(string u)
        {
            unit = u;
            UpdateUI();
        }

        protected void Sig_onUIUpdate()
        {
            onUIUpdate?.Invoke(G.iSBusApp.current_product, this);
        }

        private bool _inDevUpdate;

        /// <summary>The device delivered this entry's value.</summary>
        public void RaiseLoaded()
        {
            loaded = true;
            EventVarLoaded?.Invoke();
            // P_4_3's matrix handlers announce their entry loaded again from onDevUpdate.
            if (_inDevUpdate)
                return;
            _inDevUpdate = true;
            try
            {
                onDevUpdate?.Invoke(G.iSBusApp.current_product, this);
            }
            finally
            {
                _inDevUpdate = false;
            }
        }

        public void RaiseUserChanged()
        {
            EventUserChanged?.Invoke(this);
        }

        /// <summary>Repaints the entry's row with its current value.</summary>
        public void UpdateUI()
        {
            if (row is MultiGrid.VarBase vb)
                vb.UpdateVar();
            else
                row?.Invalidate();
        }
    }
}
