/*
 * Converts a boolean condition over product flags between infix text such as "A AND NOT ( B )" and
 * postfix byte code. Text is padded around operators, split into tokens and parsed recursively by
 * tomachine, which emits operand bit numbers, then operator bytes, and finally an EOF byte.
 * tohuman replays that code on the shared strs stack to rebuild fully bracketed text. The
 * NewTextValue setter compiles the text, fits it to the stored length and keeps the rebuilt text
 * for display.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace DranoZa
{
    public class dtCondSHEV : DtBA
    {
        /// <summary>
        /// tohuman treats any byte with the top bit set as an operator and any other byte as a flag
        /// bit number.
        /// </summary>
        public enum B_OP : int
        {
            BNEG = 0x80,
            BOR = 0x81,
            BAND = 0x82,
            EOF = 0xff
        }
        private const byte B_OP_MASK = 0x80;

        public override MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.PlainVarLong(this, G.iSBusApp.ECondition);
        }

        /// <summary>
        /// An empty condition compiles to a lone EOF byte, so only a first byte other than EOF
        /// counts as set.
        /// </summary>
        public override bool IsSet { get { return (this.cval[0] != (byte)B_OP.EOF); } }

        /// <summary>
        /// Parses tokens[tbeg..tend] without precedence: a first term (an operand, a bracketed
        /// group or NOT) may be followed by AND or OR and the whole rest, which is parsed
        /// recursively as the right side. So "A AND B OR C" becomes A, B, C, OR, AND. Any syntax
        /// error returns null.
        /// </summary>
        private byte[] tomachine(string[] tokens, int tbeg, int tend)
        {
            if (tokens == null)
            {
                Logger.Msg("empty input");
                return null;
            }
            if (tokens.Length == 0)
            {
                Logger.Msg("empty array");
                return null;
            }

            Logger.Msg("parsing " + string.Join(",", tokens) + " " + tbeg.ToString() + ";" + tend.ToString());

            int c;
            byte[] machine_code;
            switch (tokens[tbeg])
            {
                case "NOT":
                    // The scan starts after NOT, so NOT must be followed by "("; without one the
                    // count never returns to zero, the scan runs past tend and the parse fails.
                    int braceclose = tbeg + 1;
                    int nbrace2 = 0;
                    while (braceclose <= tend)
                    {
                        if (tokens[braceclose] == "(")
                        {
                            nbrace2++;
                        }
                        else if (tokens[braceclose] == ")")
                        {
                            nbrace2--;
                            if (nbrace2 == 0) break;
                        }
                        braceclose++;
                    }
                    if (braceclose > tend)
                    {
                        Logger.Msg("syntax error, unmatched ')'");
                        return null;
                    }
                    Logger.Msg("NEG brace match");
                    byte[] b = tomachine(tokens, tbeg + 2, braceclose - 1);
                    if (b == null)
                    {
                        Logger.Msg("syntax error, argument expected after neg!");
                        return null;
                    }
                    // Postfix order puts the argument first, so NOT ( A ), with A at bit 3, gives
                    // 03 80.
                    machine_code = Misc.BaConcat(b, new byte[1] { (byte)B_OP.BNEG });
                    c = braceclose;
                    break;
                case "(":
                    // The scan starts on the "(" itself, so the count first reaches 1 and the
                    // matching ")" brings it back to 0.
                    int braceclose2 = tbeg;
                    int nbrace = 0;
                    while (braceclose2 <= tend)
                    {
                        if (tokens[braceclose2] == "(")
                        {
                            nbrace++;
                        }
                        else if (tokens[braceclose2] == ")")
                        {
                            nbrace--;
                            if (nbrace == 0) break;
                        }
                        braceclose2++;
                    }
                    if (braceclose2 > tend)
                    {
                        Logger.Msg("syntax error, unmatched ')'");
                        return null;
                    }
                    Logger.Msg("brace match");
                    // A null result from an inner group ends the parse with null.
                    machine_code = tomachine(tokens, tbeg + 1, braceclose2 - 1);
                    if (machine_code == null) return null;

                    c = braceclose2;
                    break;
                default:
                    // An operand is a single token resolved to its bit number by the current
                    // product.
                    c = tbeg;

                    machine_code = new byte[1];
                    if (!G.iSBusApp.current_product.FlagToBitNumber(tokens[tbeg], ref machine_code[0]))
                    {
                        Logger.Msg("syntax error, operand lookup failed");
                        return null;
                    }
                    break;
            }

            Logger.Msg("got to " + c.ToString() + ";" + tend.ToString());
            // tend - c counts the tokens after the first term: zero means done, one is a dangling
            // token that yields null, and two or more must start with AND or OR.
            switch (tend - c)
            {
                case 0:
                    return machine_code; // done
                case 1:
                    Logger.Msg("syntax error, got only two tokens");
                    break;
                default:
                    B_OP op;
                    switch (tokens[c + 1])
                    {
                        case "AND": op = B_OP.BAND; break;
                        case "OR": op = B_OP.BOR; break;
                        default:
                            Logger.Msg("syntax error, invalid operation");
                            return null;
                    }
                    Logger.Msg("binary match");
                    byte[] right = tomachine(tokens, c + 2, tend);
                    if (right == null) return null;

                    // Left code, then right code, then the operator, so A OR B with bits 1 and 2
                    // gives 01 02 81.
                    return Misc.BaConcat(Misc.BaConcat(machine_code, right), new byte[1] { (byte)op });
            }
            return null;
        }

        private void replaceMultiple(ref string s, string[] ac)
        {
            foreach (string cs in ac)
            {
                s = s.Replace(cs, " " + cs + " ");
            }
        }

        private byte[] condition4machine(string txt)
        {
            // Padding operators with spaces lets "(A)AND(B)" split into separate tokens.
            this.replaceMultiple(ref txt, new string[5] { "(", ")", "NOT", "AND", "OR" });
            // remove all unneccessary whitespaces
            string[] tokens = txt.Split(new string[2] { " ", "\t" }, StringSplitOptions.RemoveEmptyEntries);
            // Null from any syntax error, not only from empty text, leads to the lone EOF byte, so
            // invalid text results in an unset condition.
            byte[] rv = tomachine(tokens, 0, tokens.Length - 1);
            if (rv == null)
                // empty condition
                return new byte[1] { (byte)B_OP.EOF };
            else
                return Misc.BaConcat(rv, new byte[1] { (byte)B_OP.EOF });
        }




        /// <summary>
        /// Operand stack shared by tohuman and op_reduce and cleared at the start of each tohuman
        /// call.
        /// </summary>
        private readonly List<string> strs = new List<string>();

        public dtCondSHEV(Sl.SLPTR _nkey) : base(_nkey)
        {
        }

        /// <summary>
        /// Replaces the top cnt entries with their combination: NOT wraps the top entry, and a
        /// binary operator joins the top two as "( x op y )". Throws when too few entries exist,
        /// which tohuman turns into a syntax error text.
        /// </summary>
        private void op_reduce(string op, int cnt)
        {
            if (this.strs.Count < cnt)
            {
                throw new Exception("unsufficient number of operands");
            }

            switch (cnt)
            {
                case 1:
                    this.strs[this.strs.Count - 1] = op + "(" + this.strs[this.strs.Count - 1] + ")";
                    break;
                case 2:
                    this.strs[this.strs.Count - 2] = "( " +
                        this.strs[this.strs.Count - 2] + " " + op
                        + " " + this.strs[this.strs.Count - 1]
                        + " )";
                    this.strs.RemoveAt(this.strs.Count - 1);
                    break;
            }
        }

        /// <summary>
        /// Evaluates the postfix code on strs, and at EOF exactly one entry must remain. For
        /// example, 01 02 81 FF gives "( A OR B ) " with a trailing space. Other bytes with the top
        /// bit set are skipped, bytes after EOF are never read, and code without EOF yields "syntax
        /// error".
        /// </summary>
        private string tohuman(byte[] ba)
        {
            this.strs.Clear();
            try
            {
                foreach (byte b in ba)
                {
                    if ((b & B_OP_MASK) == B_OP_MASK)
                    {
                        switch (b)
                        {
                            case (byte)B_OP.BAND:
                                op_reduce("AND", 2);
                                break;
                            case (byte)B_OP.BOR:
                                op_reduce("OR", 2);
                                break;
                            case (byte)B_OP.BNEG:
                                op_reduce("NOT", 1);
                                break;
                            case (byte)B_OP.EOF:
                                switch (this.strs.Count)
                                {
                                    case 0: return "";
                                    case 1: return this.strs[0] + ((this.strs[0].Length > 0) ? " " : "");
                                    default: return "invalid expression";
                                }
                        }
                        continue;
                    }

                    string flag = G.iSBusApp.current_product.BitNumberToFlag(b);
                    if (flag == null)
                    {
                        return "syntax error: unknown bitnumber " + b.ToString();
                    }
                    this.strs.Add(flag);
                }
            }
            catch (Exception ex)
            {
                return "syntax error: " + ex.Message;
            }

            return "syntax error";
        }


        public override byte[] MachineValue
        {
            get => base.MachineValue;
            set => base.MachineValue = value;
        }

        public override string NewTextValue
        {
            get
            {
                return this._newTextValue;
            }
            set
            {
                this.new_cval = this.condition4machine(value);
                // The new code is padded with zero bytes or cut to the length of the current
                // value. Zeros after EOF are never read, but a cut EOF makes tohuman report a
                // syntax error.
                Array.Resize(ref this.new_cval, Information.UBound(this.cval, 1) + 1);
                // The displayed text is rebuilt from the code, so the user sees the bracketed form
                // rather than what was typed.
                this._newTextValue = this.tohuman(this.new_cval);
                this._dirty = Misc.BaCmp(this.cval, this.new_cval);
                Logger.Msg("translated condition = " + Misc.Hexdump(this.cval));
                this.Sig_onUIUpdate();
            }
        }
        public override string TextValue
        {
            get
            {
                return this.tohuman(this.cval);
            }
        }
    }
}
