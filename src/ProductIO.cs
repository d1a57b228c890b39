using System.Collections.Generic;

namespace DranoZa
{
    public class ProductIO
    {
        internal TProduct product;

        public enum PRGEND : int
        {
            NEUTRAL = 0, // do nothing
            OK = 1, // show ok, jump to dashboard
            FAIL
        }

        public enum PRGSTATE : int
        {
            IDLE = 0, // keine farbmarkierung
            UPDATING, // (pending) gelbmarkierung
            FAILED, // bei ack=fail Menü rot markieren
            SUCCESS, // wenn gültig grün markieren
            PENDING
        }

        internal delegate void EventInfoHandler(string m);
        internal event EventInfoHandler EventInfo;
        internal delegate void EventProgressHandler(int percent);
        internal event EventProgressHandler EventProgress;
        internal delegate void EventUILockHandler(bool l);
        internal event EventUILockHandler EventUILock;
        internal delegate void EventAllLoadedHandler();
        internal event EventAllLoadedHandler EventAllLoaded;

        public delegate void EventProgDoneHandler(ProductIO.PRGEND code);
        public event EventProgDoneHandler EventProgDone;
        public delegate void EventProgHandler(Dt v, ProductIO.PRGSTATE sig);
        public event EventProgHandler EventProg;

        public delegate void addVarEventEventHandler(Dt v);
        public event addVarEventEventHandler EventAddVar;

        public delegate void loadedVarEventEventHandler(Dt v);
        public event loadedVarEventEventHandler EventLoadVar;

        protected void RaiseInfo(string m)
        {
            EventInfo?.Invoke(m);
        }

        protected void RaiseProgress(int percent)
        {
            EventProgress?.Invoke(percent);
        }

        protected void RaiseUILock(bool locked)
        {
            EventUILock?.Invoke(locked);
        }

        protected void RaiseAllLoaded()
        {
            EventAllLoaded?.Invoke();
        }

        public void RaiseLoadVar(Dt v)
        {
            Misc.InvokeAction0(() => // will be raised from lib context, we are back in ui-context
            {
                EventLoadVar?.Invoke(v);
            });
        }

        public void RaiseAddVar(Dt var)
        {
            Misc.InvokeAction0(() => // will be raised from lib context, we are back in ui-context
            {
                EventAddVar?.Invoke(var);
            });
        }

        /// <summary>
        /// Raise this event with end-code for complete programming/downloading
        /// </summary>
        /// <param name="code"></param>
        public void RaiseProgDone(ProductIO.PRGEND code)
        {
            Misc.InvokeAction0(() => // will be raised from lib context, we are back in ui-context
            {
                EventProgDone?.Invoke(code);
            });
        }

        /// <summary>
        /// Raise this event with item, formerly set to updating and now SUCCESS or FAILED
        /// </summary>
        /// <param name="v"></param>
        /// <param name="sig"></param>
        public void SetVarPrgState(Dt v, ProductIO.PRGSTATE sig)
        {
            // State is applied and the event raised on the UI thread, since callers run in library
            // context.
            Misc.InvokeAction2(new System.Action<Dt, ProductIO.PRGSTATE>((_v, _sig) => // will be raised from lib context, we are back in ui-context
            {
                _v.prgstate = _sig;
                EventProg?.Invoke(_v, _sig);
            }), v, sig);
        }

        virtual internal bool FlOldSchool
        {
            get { return false; }
        }
        virtual internal void DownloadAll()
        {
        }

        virtual internal void DownloadCustom(List<VarDesc> customTables, bool flReload = false)
        {
        }

        virtual internal void ReloadVar(Dt var)
        {
        }

        virtual internal void InvalidateVar(Dt var)
        {
        }

        virtual internal void Save(params Dt[] vars)
        {
        }

        virtual internal void Transfer(params Dt[] vars)
        {
        }

        virtual internal void DefaultsStored()
        {
        }

        virtual internal void OnClose()
        {
        }
    }

    public class VarDesc
    {
        public Sl.SLDATA table;
        public Sl.SLPTR nkey;

        public VarDesc(Sl.SLDATA _t, Sl.SLPTR _i)
        {
            table = _t;
            nkey = _i;
        }
    }
}
