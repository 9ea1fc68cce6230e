/*
 * Moves the remaining input string to where the template's next text primitive first occurs, and
 * empties it when that text is missing or the template has ended.
 */
using ARM.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MailServer.Parser
{
  /// <summary>
  /// Шаблонный, а не как CPreparer FillFrom1
  /// </summary>
  internal partial class PMaketTemplate : IPMaket
  {
    /// <summary>
    /// Получить следующую строку
    /// </summary>
    private void GetNextStr(int transportId, List<TemplatePrimitives> templateMaketBody, TemplatePrimitives tmpBodyStr, ref string tempStr)
    {
      // If tmpBodyStr is not in the list, IndexOf gives -1, so checking starts at element 0.
      int i = templateMaketBody.IndexOf(tmpBodyStr) + 1;
      if (i < templateMaketBody.Count)
      {
        if (templateMaketBody[i].Type != TemplatePrimitiveTypes.Text)
          return;

        if (tempStr.IndexOf(templateMaketBody[i].Text) < 0)
        {
          // Logs the error, then empties tempStr.
          Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessElemNotFound, tempStr, templateMaketBody[i].Text);
          tempStr = "";
          return;
        }

        // Keeps the matched text, so tempStr "ab:cd" with text ":" becomes ":cd".
        tempStr = tempStr.Substring(tempStr.IndexOf(templateMaketBody[i].Text));
      }
      else
      {
        tempStr = "";
      }
    }
  }
}
