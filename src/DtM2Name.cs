/*
 * Edits a 16-bit name that packs a group number in the high byte and a station number in the low
 * byte, and shows it as "group" or "group.station" after an optional prefix. The NewTextValue
 * setter parses typed text into the two bytes. It passes the packed value to the base setter only
 * when the bus layer reports it unique for this product. HasInvalidValue asks the same layer
 * whether the current name is unique.
 */
namespace DranoZa
{
    public class DtM2Name : DtInt
    {
        private readonly P_4_base prod;
        public string namePrefix = "";
        
        public DtM2Name(Sl.SLPTR nkey, P_4_base _prod) : base(nkey)
        {
            this.prod = _prod;
        }

        public override bool HasInvalidValue()
        {
            return (!G.iSbusBasic.HasUniqueName(this.prod));
        }

        protected string Translate(ushort val)
        {
            // For example, 0x0305 gives group 3 and station 5, shown as "3.5"; station 0 shows the
            // group alone, so 0x0300 shows "3".
            byte group = (byte) (val >> 8);
            byte station = (byte) (val & 0xff);
            return this.namePrefix + ((station == 0x00) ? group.ToString() : group.ToString() + "." + station.ToString());
        }

        public override string DefaultValue
        {
            get
            {
                return this.Translate((ushort)this.def);
            }
        }

        public override string TextValue
        {
            get
            {
                return this.Translate((ushort)this.current_value);
            }
        }

        public override string NewTextValue
        {
            get
            {
                return this.Translate((ushort) this.new_current_value);
            }
            set
            {
                // Digits before the first dot go to the group and digits after it to the station;
                // later dots and other characters are dropped, so "G3.1.2" reads as group 3,
                // station 12.
                string[] strs = new string[2] { "", "" };
                byte state = 0;
                for (int i = 0; i <= (value.Length - 1); i++)
                {
                    if (value[i].Equals('.'))
                    {
                        if (state == 0)
                        {
                            state = 1;
                        }
                    }
                    else if (char.IsDigit(value[i]))
                    {
                        strs[state] += value[i].ToString();
                    }
                }
                // A part that is empty or above 255 fails to parse and becomes 0, so "300.2" packs
                // as 0x0002.
                byte.TryParse(strs[0], out byte group);
                byte.TryParse(strs[1], out byte station);
                ushort val = (ushort)(group << 8 | station);
                // A name that is not unique leaves without calling the base setter.
                if (!G.iSbusBasic.is_unique_name(this.prod, val))
                {
                    return;
                }
                base.NewTextValue = val.ToString();
            }
        }

        public override string SerializedValue
        {
            get => base.SerializedValue;
            // Serialized text goes straight to the base setter, so it is not checked for
            // uniqueness here.
            set => base.NewTextValue = value;
        }


    }
}
