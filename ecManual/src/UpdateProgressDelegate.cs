/*
 * Declares a callback that takes a cMassTask and returns nothing.
 */
using System.Security.Cryptography;

namespace ARM
{
    public delegate void updateProgressDelegate(cMassTask task);
}
