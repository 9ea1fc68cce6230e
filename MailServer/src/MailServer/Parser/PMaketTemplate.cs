/*
 * Sets up a template interpreter behind IPMaket by copying one mail task record's formatting
 * masks, final-line flags and identifiers into its members, which later template handling reads.
 */
using System;
using System.Data.OleDb;
using Common;
using ESignLib;
using MailKit;
using Exception = System.Exception;

namespace MailServer.Parser
{
    /// <summary>
    /// Implementation of interface Pmaket to be used for interpreting templatesName
    /// </summary>
    internal partial class PMaketTemplate : IPMaket
    {
        private int taskId;
        /// <summary>
        /// Readonly, so only a constructor can assign it; the parameterless constructor leaves it
        /// at 0.
        /// </summary>
        private readonly int maketId;

        /// <summary>
        /// Leaves every setting at its default value, with no task record applied.
        /// </summary>
        public PMaketTemplate()
        {
        }
        

        public PMaketTemplate(MailTaskRecord inTaskRecord, ref string outTypeName)
        {
            // The date, number, zero and null masks and the decimal separator shape how values are
            // written.
            HeaderDateMask = inTaskRecord.DateMask;
            NumberMask = inTaskRecord.NumberMask;
            DecSeparator = inTaskRecord.DecimalSeparator;
            ZeroMask = inTaskRecord.ZeroValue;
            NullMask = inTaskRecord.NullValue;
            // These two flags control whether a CR and a final colon are written after the data.
            NeedCRAfterData = inTaskRecord.FinalCR;
            NeedLastDot = inTaskRecord.FinalColon;
            mCodeCompany = inTaskRecord.ObjectId;
            DrMask = inTaskRecord.DrMask;
            Quadrants = inTaskRecord.QuadrantMask;
            without4950HH = inTaskRecord.Without4950HH;
            H25AtNaturalPosition = inTaskRecord.H25AtNaturalPosition;
            maketId = inTaskRecord.MaketId;
            IsForecast = inTaskRecord.IsForecast;
            taskId = inTaskRecord.TaskId;
        }
        
    }
}
