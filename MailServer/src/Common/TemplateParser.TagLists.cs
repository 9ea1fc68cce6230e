/*
 * Builds static lookup lists once, when the type is initialized, by reflecting over the public
 * fields of Tags: string fields whose names start with "TAG_" become TagsList, and those starting
 * with "GRP_" become DefaultGroupingList, in the order GetFields returns them. Values are read
 * with a null target, so matching fields must be static or const.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Linq;
using System.Data;
using MailKit;
using MimeKit;
using MailKit.Net.Imap;
using MailKit.Security;
using Npgsql;
using HtmlAgilityPack;
using ARM;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Список тэгов
        /// </summary>
        public static List<string> TagsList = typeof(Tags).GetFields()
                                        .Where(f => f.Name.StartsWith("TAG_") && f.FieldType.FullName == typeof(string).FullName)
                                        .Select(f => f.GetValue(null).ToString())
                                        .ToList();
        /// <summary>
        /// Список доступных типов шаблонов объединения
        /// </summary>
        public static List<string> DefaultGroupingList = typeof(Tags).GetFields()
                                       .Where(f => f.Name.StartsWith("GRP_") && f.FieldType.FullName == typeof(string).FullName)
                                       .Select(f => f.GetValue(null).ToString())
                                       .ToList();
        /// <summary>
        /// Список общих типов для макрошаблонов со списками
        /// </summary>
        static readonly ElemType[] Gr30_60_All = new[] { ElemType.Gr30, ElemType.Gr60, ElemType.Val60All };
        /// <summary>
        /// Five fixed names; as a readonly array, the reference cannot change but elements can be
        /// reassigned.
        /// </summary>
        public static readonly string[] Autoread_Tags = { "Autoread", "Autoread_all", "Autoread_zn1", "Autoread_zn2", "Autoread_zn3" };

        /// <summary>
        /// Does nothing, since every list here is static and shared by all instances.
        /// </summary>
        public TemplateParser()
        {
            
        }
    }
}
