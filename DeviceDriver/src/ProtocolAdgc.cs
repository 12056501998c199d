/*
 * Extracts compass and attitude sentences from a shared receive buffer and parses them into the
 * CompassInfo message held by the Protocol base. ProtocolCompass handles $--HDT heading sentences.
 * Each subclass calls the base SearchOne first, so HDT sentences are cut out of the buffer before
 * the subclass scans for its own framing. Each subclass Analyze also calls the base Analyze first,
 * so the HDT heading is applied before its own fields. SearchOne keeps the last complete frame in
 * a private byte array, and Analyze parses that array and then clears it, so Analyze is expected
 * to follow SearchOne. A parse failure marks heading and quality invalid, and a parse that reaches
 * the end stamps the message with the time and tick count.
 */
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using System.Text;

namespace DeviceDriver
{
    /// <summary>
    /// Reads '%'-prefixed frames that end in LF, on top of the HDT handling of the base class.
    /// </summary>
    public class ProtocolAdgc : ProtocolCompass
    {
        /// <summary>
        /// Last complete '%' frame found by SearchOne, from '%' through LF; Analyze consumes and
        /// clears it.
        /// </summary>
        private byte[] adgc;

        public ProtocolAdgc()
        {

        }
        public ProtocolAdgc(ICommunication comm)
            : base(comm)
        {

        }
        #region 实现父类虚方法

        public override void SearchOne(List<byte> buf)
        {
           
            // Runs first so that HDT sentences are removed from buf and kept by the base class
            // before the '%' scan.
            base.SearchOne(buf);
            //ASCII
            //%NPAY1200,CC7020*2F
            //NPAY1200,CC7020
            try
            {
                int i = 0;
                // State 0 looks for '%' (0x25); state 1 waits for an LF, which closes the frame
                // whether or not a CR precedes it.
                byte state = 0;
                int succePos = -1;
                for (; i < buf.Count; i++)
                {
                    if (state == 0)
                    {
                        if (buf[i] == 0x25)
                        {
                            state = 1;
                            succePos = i;
                        }
                    }
                    else if (state == 1
                        && buf[i] == 0x0a)
                    {
                        // Both ends are counted: '%' at index 4 and LF at index 24 give 24 - 4 + 1
                        // = 21 bytes.
                        int len = i - succePos + 1;
                        adgc = new byte[len];
                        buf.CopyTo(succePos, adgc, 0, adgc.Length);
                        // Removes everything up to the LF, including any bytes before the '%',
                        // while an unterminated frame stays in buf for a later call.
                        buf.RemoveRange(0, i + 1);

                        state = 0;
                        // Restarts the scan at index 0 of the shortened buffer; a later frame
                        // overwrites adgc, so only the last one found in this call is analyzed.
                        i = -1;
                    }
                }

                
            }
            catch { }
        }
        
        #endregion

        /// <summary>
        /// Frame "%NPAY1200,CC7020*2F": the field CC holds the heading in hundredths of a degree (70.20).
        /// </summary>
        public override void Analyze()
        {
            // Applies any pending HDT heading first; a CC field in the '%' frame then overrides
            // it.
            base.Analyze();
            if (adgc == null)
            {
                return;
            }
            try
            {
                // Starts at index 1 to skip the '%'.
                string text = Encoding.ASCII.GetString(adgc, 1, adgc.Length - 1);
                // Text after the '*' checksum is ignored; without a '*', the whole text is split.
                int star = text.IndexOf('*');
                foreach (string field in (star < 0 ? text : text.Substring(0, star)).Split(','))
                {
                    if (field.StartsWith("CC"))
                    {
                        // Strips the CC prefix and scales the value: CC7020 gives 7020 / 100 =
                        // 70.20 degrees.
                        Msg.Heading = Trans.ParseDouble(field.Substring(2)) / 100;
                        Msg.HeadingValid = true;
                    }
                }
                // Stamped even when no CC field is present, in which case HeadingValid keeps its
                // earlier value.
                Stamp();
            }
            catch
            {
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                // Cleared in every case so that a frame is parsed only once.
                adgc = null;
            }
        }
    }

    /// <summary>
    /// Base protocol that frames $--HDT sentences from the buffer and parses the heading;
    /// subclasses add their own sentences.
    /// </summary>
    public class ProtocolCompass : Protocol<CompassInfo>
    {
        /// <summary>
        /// Last complete HDT sentence, including its CR LF; it is private, so subclass fields with
        /// the same name are separate.
        /// </summary>
        private byte[] sg;

        public ProtocolCompass()
        {

        }
        public ProtocolCompass(ICommunication comm)
            : base(comm)
        {

        }
        #region 实现父类虚方
        public override void SearchOne(List<byte> buf)
        {
            try
            {
                int i = 0;
                byte state = 0;
                int succePos = -1;
                for (; i < buf.Count; i++)
                {
                    if (state == 0)
                    {
                        // Matches '$', then any two talker characters, then 'HDT' at offsets 3 to
                        // 5, as in $HEHDT.
                        if (buf[i] == 0x24 &&
                            buf[i + 3] == 0x48 &&
                            buf[i + 4] == 0x44 &&
                            buf[i + 5] == 0x54
                            )
                        {
                            state = 1;
                            succePos = i;
                        }
                    }
                    else if (state == 1
                      && buf[i] == 0x0d && buf[i + 1] == 0x0a)
                    {
                        // The frame runs from '$' through the LF after the CR: '$' at 0 and CR at
                        // 20 give 20 + 1 - 0 + 1 = 22 bytes.
                        int len = i + 1 - succePos + 1;
                        sg = new byte[len];
                        buf.CopyTo(succePos, sg, 0, sg.Length);
                        // Removes through the LF, together with any bytes before the '$'; an
                        // unterminated sentence stays in buf for a later call.
                        buf.RemoveRange(0, i + 2);

                        state = 0;
                        // Rescans the shortened buffer from the start; a later sentence replaces
                        // sg.
                        i = -1;
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Sentence "$--HDT,heading,T*hh": the true heading in degrees.
        /// </summary>
        public override void Analyze()
        {
            if (sg == null)
            {
                return;
            }
            try
            {
                // Splitting on ',' and '*' makes fields[1] the heading: $HEHDT,123.4,T*hh gives
                // 123.4.
                string[] fields = Encoding.ASCII.GetString(sg).Split(',', '*');
                Msg.Heading = Trans.ParseDouble(fields[1]);
                Msg.HeadingValid = true;
                Stamp();
            }
            catch
            {
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                sg = null;
            }
        }

        /// <summary>
        /// Marks the reading with the time and the tick count it was parsed at.
        /// </summary>
        protected void Stamp()
        {
            Msg.Time = DateTime.Now;
            Msg.Flag = Environment.TickCount;
        }
    }

    /// <summary>
    /// Adds sentences starting with '$PT' that carry heading, pitch and roll.
    /// </summary>
    public class ProtocolHhpr : ProtocolCompass
    {
        private byte[] hhpr;

        public ProtocolHhpr()
        {

        }
        public ProtocolHhpr(ICommunication comm)
            : base(comm)
        {

        }
        #region 实现父类虚方
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            try
            {
                int i = 0;
                byte state = 0;
                int succePos = -1;
                for (; i < buf.Count; i++)
                {
                    if (state == 0)
                    {
                        // Matches any sentence starting with '$PT', so every such sentence is
                        // captured and then read with the HPR field layout.
                        if (buf[i] == 0x24 &&
                            buf[i + 1] == 0x50 &&
                            buf[i + 2] == 0x54)
                        {
                            state = 1;
                            succePos = i;
                        }
                    }
                    else if (state == 1
                      && buf[i] == 0x0d && buf[i + 1] == 0x0a)
                    {
                        // Same length rule as the base: from '$' through the LF that follows the
                        // CR.
                        int len = i + 1 - succePos + 1;
                        hhpr = new byte[len];
                        buf.CopyTo(succePos, hhpr, 0, hhpr.Length);
                        buf.RemoveRange(0, i + 2);

                        state = 0;
                        i = -1;
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Sentence "$PTNTHPR,heading,N,pitch,N,roll,N*hh": heading, pitch and roll in degrees, each followed
        /// by its status (N normal).
        /// </summary>
        public override void Analyze()
        {
            // Runs the HDT parse first; a heading in an HPR sentence then overrides it.
            base.Analyze();
            if (hhpr == null)
            {
                return;
            }
            try
            {
                string[] fields = Encoding.ASCII.GetString(hhpr).Split(',', '*');
                Msg.Heading = Trans.ParseDouble(fields[1]);
                // The heading counts as valid only when its status field is exactly N.
                Msg.HeadingValid = fields[2] == "N";
                Msg.Pitch = Trans.ParseDouble(fields[3]);
                Msg.Roll = Trans.ParseDouble(fields[5]);
                // Pitch and roll are marked valid together only when both statuses are N;
                // otherwise quality is Invalid, though the values are still stored. For example,
                // $PTNTHPR,85.9,N,-0.9,N,0.8,N*2C sets pitch -0.9 and roll 0.8, both valid.
                Msg.Quality = fields[4] == "N" && fields[6] == "N" ? RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid : RPHInfo.RPHQuality.Invalid;
                Stamp();
            }
            catch
            {
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                hhpr = null;
            }
        }
    }

    /// <summary>
    /// Adds '$P' sentences for pitch, roll and heave alongside the HDT heading of the base class.
    /// </summary>
    public class ProtocolOctans : ProtocolCompass
    {
        private byte[] octans;

        public ProtocolOctans()
        {

        }
        public ProtocolOctans(ICommunication comm)
            : base(comm)
        {

        }
        #region 实现父类虚方
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            //$PHOCT,2.26,*1C
            //$PSBT,0*24
            try
            {
                int i = 0;
                byte state = 0;
                int succePos = -1;
                // Nothing is scanned until the buffer holds at least six bytes.
                for (; i < buf.Count && buf.Count > 5; i++)
                {
                    if (state == 0)
                    {
                        // Matches '$P', then any byte, then 'T' at offset 3, as in $PHTRO.
                        if (buf[i] == 0x24 &&
                            buf[i + 1] == 0x50 &&
                            buf[i + 3] == 0x54)
                        {
                            state = 1;
                            succePos = i;
                        }
                        else if (buf[i] == 0x24 &&
                            buf[i + 1] == 0x50 &&
                            buf[i + 2] == 0x48 &&
                            buf[i + 3] == 0x4f &&
                            buf[i + 4] == 0x43 &&
                            buf[i + 5] == 0x54)
                        {
                            // Reached for $PHOCT, which the first pattern misses because its
                            // fourth byte is 'O'.
                            state = 1;
                            succePos = i;
                        }

                    }
                    else if (state == 1
                      && buf[i] == 0x0d && buf[i + 1] == 0x0a)
                    {
                        int len = i + 1 - succePos + 1;
                        octans = new byte[len];
                        buf.CopyTo(succePos, octans, 0, octans.Length);
                        buf.RemoveRange(0, i + 2);

                        state = 0;
                        i = -1;
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Sentences "$PHTRO,pitch,M|P,roll,B|T*hh" (degrees; P bow down and B port down are negative) and
        /// "$PHOCT,heave,*hh" (metres); the heading comes as $--HDT. Other $P?T sentences carry nothing read here.
        /// </summary>
        public override void Analyze()
        {
            // Runs the HDT parse first, so a heading sentence and these sentences update the same
            // message.
            base.Analyze();
            if (octans == null)
            {
                return;
            }
            try
            {
                string[] fields = Encoding.ASCII.GetString(octans).Split(',', '*');
                // fields[0] keeps the leading '$', so it is compared with the full sentence name.
                if (fields[0] == "$PHTRO")
                {
                    // The sign comes from the direction letter: $PHTRO,2.26,P,1.10,B*hh gives
                    // pitch -2.26 and roll -1.10; any other letter keeps the value positive.
                    Msg.Pitch = Trans.ParseDouble(fields[1]) * (fields[2] == "P" ? -1 : 1);
                    Msg.Roll = Trans.ParseDouble(fields[3]) * (fields[4] == "B" ? -1 : 1);
                    // Quality bits are OR-ed in, so validity from PHTRO and PHOCT builds up across
                    // calls until a failure resets quality to Invalid.
                    Msg.Quality |= RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid;
                }
                else if (fields[0] == "$PHOCT")
                {
                    // $PHOCT,2.26,*1C gives a heave of 2.26.
                    Msg.Heave = Trans.ParseDouble(fields[1]);
                    Msg.Quality |= RPHInfo.RPHQuality.HeaveValid;
                }
                // Stamped for any captured sentence, including ones neither branch reads.
                Stamp();
            }
            catch
            {
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                octans = null;
            }
        }
    }

    /// <summary>
    /// Reads plain text lines delimited by CR LF, in one of two heading formats.
    /// </summary>
    public class ProtocolSgbrown : ProtocolCompass
    {
        /// <summary>
        /// Own frame buffer, separate from the base class's private field of the same name.
        /// </summary>
        private byte[] sg;

        public ProtocolSgbrown()
        {

        }
        public ProtocolSgbrown(ICommunication comm)
            : base(comm)
        {
        }
        #region 实现父类虚方
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            //0D 0A 30 30 30 34 30 31 37 2E 36 37 38 30 30 30 0D 0A
            //$10940*0D 
            //0D0A
            //10940*0D
            try
            {
                int i = 0;
                byte state = 0;
                int succePos = -1;
                for (; i < buf.Count; i++)
                {
                    if (state == 0)
                    {
                        // A CR LF opens a frame, and the content starts after it, at i + 2.
                        if (buf[i] == 0x0d && buf[i + 1] == 0x0a)
                        {
                            state = 1;
                            succePos = i + 2;
                        }
                    }
                    else if (state == 1
                        && buf[i] == 0x0d && buf[i + 1] == 0x0a)
                    {
                        // Length runs from the first content byte through the closing LF: content
                        // at 2 and closing CR at 16 give 16 + 1 - 2 + 1 = 16 bytes, which is 14
                        // content bytes plus CR LF.
                        int len = i + 1 - succePos + 1;
                        sg = new byte[len];
                        buf.CopyTo(succePos, sg, 0, sg.Length);
                        // Removes the opening CR LF, the content, the closing CR LF and anything
                        // before them.
                        buf.RemoveRange(0, i + 2);

                        state = 0;
                        i = -1;
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Line "0004017.678000" (the heading, 017.678 degrees, is the seven characters around the point) or
        /// "$10940*0D" (the heading in hundredths of a degree, 109.40).
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (sg == null)
            {
                return;
            }
            try
            {
                // Trailing CR and LF are trimmed before parsing.
                string text = Encoding.ASCII.GetString(sg).TrimEnd('\r', '\n');
                if (text.StartsWith("$"))
                {
                    // For $10940*0D, the digits between '$' and '*' are 10940, which divided by
                    // 100 give 109.40.
                    Msg.Heading = Trans.ParseDouble(text.Substring(1, text.IndexOf('*') - 1)) / 100;
                }
                else
                {
                    // For 0004017.678000, the '.' is at index 7, so the seven characters from
                    // index 4 are 017.678, giving 17.678 degrees.
                    Msg.Heading = Trans.ParseDouble(text.Substring(text.IndexOf('.') - 3, 7));
                }
                Msg.HeadingValid = true;
                Stamp();
            }
            catch
            {
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                sg = null;
            }
        }
    }
}
