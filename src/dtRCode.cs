/*
 * Converts between byte code of relay and sleep instructions and semicolon-separated text.
 * assemble turns text such as "ON 3; SLEEPS 10; HALT" into opcodes, each followed by an 8-bit
 * argument except HALT. disassemble walks the bytes back into "ON R3; SLEEPS 10; HALT". The
 * NewTextValue setter assembles the text and sets IsDirty from Misc.BaCmp of the current and new
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DranoZa
{
    public class dtRCode : DtBA
    {
        /// <summary>
        /// Every opcode except _HALT is followed by one argument byte.
        /// </summary>
        private enum INS : int
        {
            _HALT = 14,
            _OFF = 128,
            _ON = 129,
            _SLEEPH = 139,
            _SLEEPM = 140,
            _SLEEPS = 141,
            _KILL = 142
        }

        public dtRCode(Sl.SLPTR _nkey) : base(_nkey)
        {
        }

        private byte[] compile(string input)
        {
            return null;
        }

        /// <summary>
        /// Advances i onto the argument so the caller's loop continues at the next opcode; past the
        /// end it returns "?", so code ending in 129 shows "ON R?".
        /// </summary>
        private string decode_arg8(ref int i, byte[] code)
        {
            i++;
            if (i >= code.Length)
            {
                Logger.Msg("argument out of bounds");
                return "?";
            }

            return code[i].ToString();
        }

        private string disassemble(byte[] code)
        {
            List<string> strs = new List<string>();

            for (int i = 0; i < code.Length; i++)
            {
                // Bytes that match no opcode add nothing and are skipped one at a time.
                switch (code[i])
                {
                    case (byte)INS._HALT:
                        strs.Add("HALT");
                        break;
                    case (byte)INS._OFF:
                        strs.Add(
                            "OFF R" + decode_arg8(ref i, code)
                        );
                        break;
                    case (byte)INS._ON:
                        strs.Add(
                            "ON R" + decode_arg8(ref i, code)
                        );
                        break;
                    case (byte)INS._SLEEPH:
                        strs.Add(
                            "SLEEPH " + decode_arg8(ref i, code)
                        );
                        break;
                    case (byte)INS._SLEEPM:
                        strs.Add(
                            "SLEEPM " + decode_arg8(ref i, code)
                        );
                        break;
                    case (byte)INS._SLEEPS:
                        strs.Add(
                            "SLEEPS " + decode_arg8(ref i, code)
                        );
                        break;
                    case (byte)INS._KILL:
                        strs.Add(
                            "KILL C" + decode_arg8(ref i, code)
                        );
                        break;
                }
            }

            return string.Join("; ", strs.ToArray());
        }

        /// <summary>
        /// Only args[1] is read, with every non-digit removed, so "R12" gives 12. A missing
        /// argument returns null and drops the instruction. Text with no digits, or too many to fit
        /// an int, leaves numeric at 0, which is still emitted. Values above 255 are clamped, so
        /// 300 becomes 255.
        /// </summary>
        private byte[] get_numeric(INS prefix, string[] args)
        {
            if (args.Length < 2)
            {
                return null;
            }

            int numeric;
            if (!int.TryParse(Regex.Replace(args[1], "[^0-9]", ""), out numeric))
            {
                Logger.Msg("error parsing integer");
            }
            if (numeric > 0xff)
            {
                Logger.Msg("integer too large");
                numeric = 0xff;
            }

            return new byte[2] { (byte)(int)prefix, (byte)numeric };
        }

        private byte[] assemble(string code)
        {
            byte[] rv = new byte[0];

            // Upper-casing lets "on 3" and "ON 3" assemble the same, and empty pieces between
            // semicolons are dropped.
            string[] lines = code.ToUpper().Split(new string[1] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line_raw in lines)
            {
                byte[] bc = null;
                // Splitting on single spaces keeps empty words, so "ON  3" with two spaces gets an
                // empty args[1] and emits the argument 0.
                string[] words = line_raw.Trim(new char[1] { ' ' }).Split(new char[1] { ' ' });
                if (words.Length >= 1)
                {
                    switch (words[0])
                    {
                        case "HALT":
                            bc = new byte[1] { (byte)INS._HALT };
                            break;
                        case "OFF":
                            bc = this.get_numeric(INS._OFF, words);
                            break;
                        case "ON":
                            bc = this.get_numeric(INS._ON, words);
                            break;
                        case "SLEEPH":
                            bc = this.get_numeric(INS._SLEEPH, words);
                            break;
                        case "SLEEPM":
                            bc = this.get_numeric(INS._SLEEPM, words);
                            break;
                        case "SLEEPS":
                            bc = this.get_numeric(INS._SLEEPS, words);
                            break;
                        case "KILL":
                            bc = this.get_numeric(INS._KILL, words);
                            break;
                    }
                    // Unknown words are ignored, so "ON 3; FOO; HALT" gives 129, 3, 14.
                    if (bc != null)
                    {
                        rv = Misc.BaConcat(rv, bc);
                    }
                }
            }

            return rv;
        }


        public override string TextValue
        {
            get
            {
                return this.disassemble(this.cval);
            }
        }
        public override string DefaultValue
        {
            get
            {
                return this.disassemble(this.def);
            }
        }

        public override string NewTextValue
        {
            get
            {
                return base.NewTextValue;
            }
            set
            {
                this.new_cval = this.assemble(value);
                this.IsDirty = Misc.BaCmp(this.cval, this.new_cval);
            }
        }


    }
}
