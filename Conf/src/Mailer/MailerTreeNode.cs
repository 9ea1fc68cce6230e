/*
 * Builds SQL text for the t_mailertree table and runs it through the shared dm, which must be
 * assigned before any call. Add removes any row with the same id before inserting, so repeated
 * adds replace the node.
 */
using System;

namespace Mailer
{
    public static class MailerTreeNode
    {
        private static string query;
        public static ARM.DM dm;

        public static int Add(int id, string name, string objRef, int parentRef, int sortNum)
        {
            DeleteById(id);
            // Single quotes are doubled, so a'b is stored as 'a''b'. A null objRef becomes SQL
            // NULL, while a null name is formatted as an empty quoted string.
            query = String.Format("INSERT INTO t_mailertree VALUES ({0}, '{1}', {2}, {3}, {4})", id, name?.Replace("'", "''"), objRef == null ? "NULL" : "'" + objRef.Replace("'", "''") + "'", parentRef, sortNum);
            dm.ExecCommand(query);
            return id;
        }

        public static void DeleteById(int id)
        {
            query = String.Format("DELETE FROM t_mailertree WHERE idnode = {0}", id);
            dm.ExecCommand(query);
        }

        public static void DeleteByObjRef(int id)
        {
            // Matches rows by objref against the given number rather than by node id.
            query = String.Format("DELETE FROM t_mailertree WHERE objref = {0}", id);
            dm.ExecCommand(query);
        }

        public static void Move(int id, int parentRef)
        {
            // Only the parent link changes; the node keeps its sort number.
            query = String.Format("UPDATE t_mailertree SET parentref = {0} WHERE idnode = {1}", parentRef, id);
            dm.ExecCommand(query);
        }
    }
}
