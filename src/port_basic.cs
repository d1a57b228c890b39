/*
 * Base port adapter with neutral defaults. Open and Initialize succeed, Tx sends nothing and
 * returns 0, SetSpeed refuses every rate, Status is OK, and the cable-token operations report
 * failure. Subclasses override only what their transport supports.
 */
using System;

namespace DranoZa
{
    public class Port_Basic
    {
        public virtual void Close() { }

        public virtual string ActiveAdapterName() => L10n.L("Adapter");

        public virtual bool IsConfigurable() => false;

        public virtual void Deinitialize() { }

        public virtual void Configure() { }

        public virtual void FlushTx() { }

        public virtual bool Initialize() => true;

        public virtual string DriverName => "";

        public virtual bool Open() => true;

        public virtual bool SetSpeed(int brate) => false;

        public virtual PortController.PortStatus Status => PortController.PortStatus.SL_OK;

        /// <summary>
        /// Returns the number of bytes sent; 0 means nothing went out.
        /// </summary>
        public virtual int Tx(byte[] a) => 0;

        public virtual PortController.ADAPTER_TYPE ActiveAdapter => PortController.ADAPTER_TYPE.UNIVERSAL;

        public virtual bool SubtractKableTokens(int kosten) => false;
        public virtual bool AddKableTokens(int Aufladung) => false;
        public virtual void GetKabelInfo(ref int Token, ref DateTime KabelAblaufDatum, ref DateTime GoldenTokenAblaufdatum) { }
        public virtual bool AddGoldenToken(byte Months) => false;
    }
}
