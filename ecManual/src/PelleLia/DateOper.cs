/*
 * Lists operations that subtract or add years, months or days.
 */
using System.Windows.Forms;

namespace PelleLia
{
   public enum DateOper { DelYear, DelMonths, DelDay, AddDay, AddMonth, AddYear }

}
