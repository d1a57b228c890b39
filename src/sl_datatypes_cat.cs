/*
 * Builds a tree of categories that group data items for display and lookup. Add links each child
 * to its category and numbers repeats of the same key or category id through occ, marking both
 * copies as having siblings. The lookup methods walk the tree depth-first by category id, required
 * table, serialized name or pointer key. The two subclasses differ only in the grid control they
 * create.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DranoZa
{
    public class DtCat : Dt
    {
        public CATID catId = CATID._NOTHING;
        public bool dynamic = false;
        public bool hide_false = false;
        /// <summary>
        /// Table keys this category belongs to; GetVarCat and LookupMachineTable match against it,
        /// and an empty list makes matches here a fallback.
        /// </summary>
        public List<Sl.SLDATA> required_table = new List<Sl.SLDATA>();
        /// <summary>
        /// Latest item added per key, used to number repeats; groupSiblings does the same for child
        /// categories by id.
        /// </summary>
        private readonly Dictionary<Sl.SLPTR, Dt> siblings = new Dictionary<Sl.SLPTR, Dt>();
        private readonly Dictionary<CATID, Dt> groupSiblings = new Dictionary<CATID, Dt>();
        public readonly List<Dt> list = new List<Dt>();

        public DtCat(CATID catkey) : base(Sl.SLPTR._NOTHING)
        {
            this.catId = catkey;
            this.loaded = true;
        }
        public DtCat(CATID catkey, Sl.SLDATA _rq_ckey) : this(catkey)
        {
            this.required_table.Add(_rq_ckey);
        }
        public DtCat(CATID catkey, params Sl.SLDATA[] _rq_ckeys) : this(catkey)
        {
            this.required_table.AddRange(_rq_ckeys);
        }

        public override string VarName
        {
            get
            {
                return L10n.L("SLCAT_" + this.catId.ToString());
            }
        }

        public override MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.Group(this);
        }

        /// <summary>
        /// Items with a positive sortprio come first in ascending order, and the rest follow sorted
        /// by display name; so prios 2, 0, 1 sort as 1, 2 and then the 0 item.
        /// </summary>
        private int PrioCompare(Dt d0, Dt d1)
        {
            if (d0.sortprio > 0)
            {
                if (d1.sortprio > 0)
                {
                    return d0.sortprio - d1.sortprio;
                }

                return -1;
            }
            else if (d1.sortprio > 0)
            {
                return 1;
            }

            return string.Compare(d0.VarName, d1.VarName);
        }

        /// <summary>
        /// Sorts a copy, so list keeps its insertion order.
        /// </summary>
        public List<Dt> GetSortedItems()
        {
            List<Dt> al = new List<Dt>();
            al.AddRange(this.list);
            al.Sort(this.PrioCompare);
            return al;
        }

        public Dt Add(Dt v)
        {
            this.list.Add(v);
            v.cat = this;
            if (v is DtCat)
            {
                CATID catkey = ((DtCat)v).catId;
                // A repeat gets occ one above the previous copy, so three children with the same
                // id get 0, 1, 2, and the earlier copy is refreshed to show it now has siblings.
                if (this.groupSiblings.ContainsKey(catkey))
                {
                    this.groupSiblings[catkey].has_siblings = true;
                    this.groupSiblings[catkey].UpdateUI();
                    v.occ = this.groupSiblings[catkey].occ + 1;
                    v.has_siblings = true;
                }
                else
                {
                    v.occ = 0;
                }
                this.groupSiblings[catkey] = v;
            }
            else
            {
                if (this.siblings.ContainsKey(v.nkey))
                {
                    this.siblings[v.nkey].has_siblings = true;
                    this.siblings[v.nkey].UpdateUI();
                    v.occ = this.siblings[v.nkey].occ + 1;
                    v.has_siblings = true;
                }
                else
                {
                    v.occ = 0;
                }
                this.siblings[v.nkey] = v;
            }

            return v;
        }

        /// <summary>
        /// A new key is a plain Add. A known key puts the new item directly before the previous one
        /// in list and replaces it in siblings, leaving the new item's occ and has_siblings unset.
        /// </summary>
        public Dt Add_unique(Dt v)
        {
            if (!this.siblings.ContainsKey(v.nkey))
            {
                return this.Add(v);
            }

            if (this.siblings[v.nkey].has_siblings)
            {
                Logger.Msg("warning: " + v.FullName + " already has siblings");
            }
            v.cat = this;
            int p = this.list.IndexOf(this.siblings[v.nkey]);
            this.list.Insert(p, v);
            this.siblings[v.nkey] = v;
            return v;
        }

        /// <summary>
        /// Without a priority the item gets the list count after adding, that is its 1-based
        /// position, so such items sort in the order they were added.
        /// </summary>
        public Dt AddPrio(Dt v, int prio = -1)
        {
            this.Add(v);
            if (prio < 0)
            {
                v.sortprio = this.list.Count;
            }
            else
            {
                v.sortprio = prio;
            }
            return v;
        }

        /// <summary>
        /// Depth-first search for the sub-category with id cn. Returns null when none has it.
        /// </summary>
        public DtCat LookupGuiCat(CATID cn)
        {
            foreach (var v in this.list)
            {
                if (v is DtCat)
                {
                    DtCat v2 = (DtCat)v;
                    if (v2.catId == cn)
                    {
                        return v2;
                    }

                    v2 = v2.LookupGuiCat(cn);
                    if (v2 != null)
                    {
                        return v2;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same depth-first walk as LookupGuiCat, but it matches a category whose required_table
        /// contains rq.
        /// </summary>
        public DtCat LookupMachineTable(Sl.SLDATA rq)
        {
            foreach (var v in this.list)
            {
                if (v is DtCat)
                {
                    DtCat v2 = (DtCat)v;
                    if (v2.required_table.Contains(rq))
                    {
                        return v2;
                    }

                    v2 = v2.LookupMachineTable(rq);
                    if (v2 != null)
                    {
                        return v2;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches direct children only, not sub-categories.
        /// </summary>
        public Dt FindVar(string name)
        {
            foreach (var v in this.list)
            {
                if (v.SerializedName.Equals(name))
                {
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares the enum name of catId with name, among direct children only.
        /// </summary>
        public DtCat FindCat(string name)
        {
            foreach (var v in this.list)
            {
                if (v is DtCat && ((DtCat)v).catId.ToString().Equals(name))
                {
                    return (DtCat)v;
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search of cat for an item with key nkey. FIRST_MATCHING accepts any such
        /// item, while FIRST_NOT_LOADED accepts only items not yet loaded. A match returns at once
        /// when ckey is ANY or listed in the required_table of cat. A match in a category without
        /// required tables is kept as a fallback and returned after its list is scanned. A
        /// sub-category's fallback reaches the caller as a result, so it wins over later items.
        /// </summary>
        public Dt GetVarCat(DtCat cat, Sl.SLDATA ckey, Sl.SLPTR nkey, SEARCHMODE searchMode)
        {
            Dt fallback = null;
            foreach (var v in cat.list)
            {
                if ((v.nkey == nkey)
                    && (
                        (searchMode == SEARCHMODE.FIRST_MATCHING)
                        || ((searchMode == DtCat.SEARCHMODE.FIRST_NOT_LOADED)
                            && (v != null)
                            && !v.loaded
                        )
                    )
                )
                {
                    if (cat.required_table.Count == 0)
                    {
                        fallback = v;
                    }
                    if ((ckey == Sl.SLDATA.ANY) || cat.required_table.Contains(ckey))
                    {
                        return v;
                    }
                }
                if (v is DtCat)
                {
                    Dt rv = this.GetVarCat((DtCat)v, ckey, nkey, searchMode);
                    if (rv != null)
                    {
                        return rv;
                    }
                }
            }
            return fallback;
        }

        /// <summary>
        /// Defaults return the first not-yet-loaded item from any table, so repeated calls give
        /// successive copies as long as each returned item is marked loaded before the next call.
        /// </summary>
        public Dt GetVar(Sl.SLPTR nkey, Sl.SLDATA ckey = Sl.SLDATA.ANY, SEARCHMODE searchMode = SEARCHMODE.FIRST_NOT_LOADED)
        {
            return this.GetVarCat(this, ckey, nkey, searchMode);
        }

        public enum SEARCHMODE : int
        {
            FIRST_NOT_LOADED = 0x00,
            FIRST_MATCHING = 0x01
        }

    }

    public class DtCatDefaults : DtCat
    {

        public DtCatDefaults(CATID catkey) : base(catkey)
        {
        }

        public override MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.GroupEditable(this, G.iSBusApp.ECat);
        }
    }

    public class DtCatHF : DtCat
    {

        public DtCatHF(CATID catkey) : base(catkey)
        {
        }

        public override MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.GroupHF(this);
        }
    }
}
