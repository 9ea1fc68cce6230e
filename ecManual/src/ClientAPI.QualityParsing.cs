/*
 * Turns quality-profile records from a JSON response into cQualityParams entries.
 * json2QualityParam walks each record, finds the meter from its device name and reads each field
 * named in the OBIS list. For each field it calls qpObis2DbCode, which maps the name to a numeric
 * database code and rescales the value in place. A current and the next mapped field, if that
 * field is a voltage, are combined into an extra entry, and a record is kept only if at least one
 * value was mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class ClientAPI
    {
        //запись профиля качества
        private void json2QualityParam(dynamic data, List<cQualityParams> plist, bool isGr = false)
        {
            // sn_obis and ch carry over between records, so findMeter is called only when the
            // device name changes, and a record with an empty name reuses the previous record's
            // meter.
            var sn_obis = "";
            Channel ch =null;
            foreach (var everyrecord in data)
            {

                //мощности и углы 
                var sn = Convert.ToString(everyrecord["logical_device_name"]);
                if (sn_obis != sn && !String.IsNullOrEmpty(sn)) //SN указан и отличается от предыдущей записи
                {
                    sn_obis = sn;
                    // If findMeter returns null, records are skipped until a different, non-empty
                    // name appears.
                    ch = findMeter(sn);
                }

                if (ch != null)
                {
                    DateTime dt = Convert.ToDateTime(everyrecord["date_time"]);
                    // curr_p holds a current (codes 8 to 10) waiting for a voltage; it is cleared
                    // after any other mapped code, so the pair must be adjacent among the mapped
                    // fields.
                    double? curr_p = null;

                    cQualityParams qp = new cQualityParams();
                    qp.serial = (int)ch.serial;
                    qp.dt = dt;
                    qp.qList = new Dictionary<short, double>();
                    // p is passed by ref to both helpers and is not reset between fields;
                    // qpObis2DbCode may rescale it before it is stored.
                    double? p = null;
                    // isGr selects qpGrObis instead of qpObis, and the order of that list decides
                    // which fields pair up below.
                    foreach (string qpOb in isGr ? qpGrObis : qpObis)
                    {
                        if(tryConvertVal( everyrecord[qpOb] as JValue, ref p))
                        {
                            var srpmCode = qpObis2DbCode(qpOb, ref p, isGr);

                            if (srpmCode > 0)
                            {
                                // Several OBIS names map to the same code, for example o_12_25_0
                                // and o_32_25_0 both map to 101, so a later field replaces the
                                // earlier value instead of raising a duplicate-key error.
                                if ( qp.qList.ContainsKey(srpmCode))
                                    qp.qList.Remove(srpmCode);
                                qp.qList.Add(srpmCode, p.Value);

                                //рассчитываем полные мощности и запоминаем
                                if (srpmCode == 8 || srpmCode == 9 || srpmCode == 10) ////QR//+QA+//
                                    curr_p = p.Value;
                                else
                                    if (curr_p.HasValue)
                                {
                                    if (srpmCode == 11 || srpmCode == 12 || srpmCode == 13) //QF+Qf
                                    {
                                        // Example: a current of 5 under code 8, followed by a
                                        // voltage of 230 under code 11, stores 5 * 230 / tokW
                                        // under code 4; voltage codes 12 and 13 store under codes
                                        // 5 and 6.
                                        curr_p = curr_p * p.Value / tokW;
                                        qp.qList.Add((short)(srpmCode - 7), curr_p.Value);
                                        curr_p = null;
                                    }
                                    curr_p = null;
                                }
                                else
                                {
                                    curr_p = null;
                                }
                            }
                        }
                    }
                    // A record whose fields all failed conversion or mapped to 0 adds nothing to
                    // plist.
                    if (qp.qList != null && qp.qList.Count() > 0)
                        plist.Add(qp);
                }
            }

        }

        /// <summary>
        /// Returns 0 for any name not listed, and the caller skips that field; values for codes 1
        /// to 3, 19 to 24 and 312 to 321 are divided by tokW, and codes 14 to 16 go through Acos.
        /// </summary>
        private short qpObis2DbCode(string obis, ref double? val, bool isGr = false)
        {
            switch (obis)
            {
                case "o_21_7_0":
                    val = val / tokW;
                    return 1;
                case "o_31_7_0":
                    return 8;
                case "o_32_7_0":
                    return 11;
                case "o_33_7_0":
                    // Treats the input as a power factor and returns the angle in degrees: 0.5
                    // gives Acos of 1.047 rad, and dividing by PI/180 gives 60; inputs outside -1
                    // to 1 give NaN.
                    val = Math.Acos((double)val.Value) / (Math.PI / 180.0);
                    return 14;
                case "o_23_7_0":
                    val = val / tokW;
                    return 19;
                case "o_41_7_0":
                    val = val / tokW;
                    return 2;
                case "o_51_7_0":
                    return 9;
                case "o_52_7_0":
                    return 12;
                case "o_53_7_0":
                    val = Math.Acos((double)val.Value) / (Math.PI / 180.0);
                    return 15;
                case "o_43_7_0":
                    val = val / tokW;
                    return 20;
                case "o_61_7_0":
                    val = val / tokW;
                    return 3;
                case "o_71_7_0":
                    return 10;
                case "o_72_7_0":
                    return 13;
                case "o_73_7_0":
                    val = Math.Acos((double)val.Value) / (Math.PI / 180.0);
                    return 16;
                case "o_63_7_0":
                    val = val / tokW;
                    return 21;
                case "o_14_7_0":
                    return 7;
                case "o_1_7_0":
                    val = val / tokW;
                    // o_1_7_0 and o_15_7_0 both yield code 22, so within one record the field
                    // later in the list wins.
                    return 22;
                case "o_15_7_0":
                    val = val / tokW;
                    return 22;
                case "o_3_7_0":
                    val = val / tokW;
                    return 23;
                case "o_9_7_0":
                    val = val / tokW;
                    return 24;
                case "o_13_7_0":
                    return 25;
                case "o_13_25_0":
                    return 395;
                case "o_33_25_0":
                    return 392;
                case "o_53_25_0":
                    return 393;
                case "o_73_25_0":
                    return 394;
                case "o_12_25_0":
                    return 101;
                case "o_32_25_0":
                    return 101;
                case "o_52_25_0":
                    return 102;
                case "o_72_25_0":
                    return 103;
                case "o_11_25_0":
                    return 110;
                case "o_31_25_0":
                    return 110;
                case "o_51_25_0":
                    return 111;
                case "o_71_25_0":
                    return 112;
                case "o_1_25_0":
                    val = val / tokW;
                    return 312;
                case "o_2_25_0":
                    val = val / tokW;
                    return 315;
                case "o_3_25_0":
                    val = val / tokW;
                    return 318;
                case "o_4_25_0":
                    val = val / tokW;
                    return 321;
                case "o_12_25_124":
                    return 116;
                case "o_32_25_124":
                    return 116;
                case "o_52_25_124":
                    return 117;
                case "o_72_25_124":
                    return 118;
                default:
                    return 0;
            }

        }
    }
}
