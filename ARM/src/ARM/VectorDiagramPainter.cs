/*
 * Draws a meter's phasor (vector) diagram with ZedGraph on two panes. One pane holds the caption
 * column: per-phase labels, readings and totals. The other holds the dial with voltage and current
 * arrows. DrawVectorDiagram takes every input from a Hashtable of string keys. It lays out the
 * static caption text and the dial first, and stops there when no date is selected. Otherwise it
 * queries the meter's details for the title, prints the readings at the same vertical positions as
 * their captions, and draws the arrows. CreatePhaseSection, AddVectorMark, AddTip and FindMax are
 * helpers it calls for repeated label blocks, arrow captions, dial degree marks and scaling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;
using System.Data;

namespace ARM
{
    /// <summary>
    /// Has no fields, so one instance can draw any number of diagrams. Every method writes only
    /// into the GraphPane passed to it and adds objects without clearing the pane first.
    /// </summary>
    class VectorDiagramPainter
    {
        /// <summary>
        /// Requires the keys "_phases" (boxed Int32, since the unboxing cast throws otherwise),
        /// "_selectedFiders", "_selectedDate", "_selecedLinks" and "_colors", which needs at least
        /// three colors for phases A, B and C. Once a date is selected it also reads "ua", "ub",
        /// "uc", "ia", "ib", "ic", "pfanga/b/c", "wa/b/c", "qa/b/c", "vaa/b/c" and "freq". It also
        /// reads "phangc", and "phangb" with three phases. The optional keys "p", "q", "s" and "fi"
        /// replace the computed totals.
        /// </summary>
        public void DrawVectorDiagram(DM dm, GraphPane paneWithText, GraphPane paneWithDiagram, Hashtable data)
        {
            // The "as" casts give null for a missing key or a value of another type. Only
            // "_phases" uses a direct cast, so it must be present as a boxed Int32.
            Int32 _phases = (Int32)data["_phases"];
            String _selectedFiders = data["_selectedFiders"] as String;
            DateTime? _selectedDate = data["_selectedDate"] as DateTime?;
            Dictionary<Int32, String> _selecedLinks = data["_selecedLinks"] as Dictionary<Int32, String>;
            List<Color> _colors = data["_colors"] as List<Color>;

            // A pane built here lives only for this call, because the parameter is passed by
            // value.
            if (paneWithText == null)
            {
                paneWithText = new GraphPane();
                paneWithText.Tag = "Vector";
            }

            paneWithText.XAxis.IsVisible = false;
            paneWithText.YAxis.IsVisible = false;

            // The text pane spans x from -100 to 100 and y from -120 to 100. All caption and value
            // positions below are hard-coded against this range, so changing it misaligns every
            // row.
            paneWithText.XAxis.Scale.Min = -100;
            paneWithText.XAxis.Scale.Max = 100;
            paneWithText.YAxis.Scale.Min = -120;
            paneWithText.YAxis.Scale.Max = 100;

            // Vertical gap between a phase header and the first caption row under it. Ordinary
            // rows are 8 units apart.
            var lblInterval = 7f;

            Color phasesAColor = _colors[0];
            Color phasesBColor = _colors[1];
            Color phasesCColor = _colors[2];
            // In two-phase mode the A and C slots are recolored so the line quantities (AB, CB)
            // get their own colors, distinct from the phase colors in "_colors".
            Color phasesACColor = Color.BlueViolet;
            Color phasesBCColor = Color.Brown;

            // Captions are right-aligned at x=37 and readings start at x=38, so each label sits
            // just left of its value. The y value is a cursor that walks down the column.
            double DescriptionPanelPos_x = 37;
            double DescriptionPanelPos_y = 95;

            TextObj label;
            BoxObj box;

            Dictionary<Int32, String> tempSelectedLinks = _selecedLinks;

            // With one phase, the phase shown is the first of ua, ub, uc whose text is not empty.
            // If all three are empty, no phase is picked, and both the phase sections and the
            // single-phase drawing are skipped.
            var singlePhase = string.Empty;
            if (_phases == 1 && _selectedDate != null)
            {
                // Indexing a Hashtable with a missing key returns null, so ToString() here throws
                // unless "ua" exists. The else-if chain then needs "ub" and "uc" only when the
                // earlier voltages are empty.
                if (data["ua"].ToString() != "")
                    singlePhase = "A";
                else if (data["ub"].ToString() != "")
                    singlePhase = "B";
                else if (data["uc"].ToString() != "")
                    singlePhase = "C";
            }

            // Phase A's section is shown for two or three phases, or for single-phase A. In
            // two-phase mode it is relabelled as line AB.
            if (_phases > 1 || singlePhase == "A") 
            {
                var clr = (_phases == 2) ? phasesACColor : phasesAColor;
                label = new TextObj(ARM.Properties.CommonResource.cPhaseA, -50, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Center);
                // The colored side bars are 7 wide and 57 tall and start at y=100, 43 and -14 for
                // A, B and C. That matches the 57 units each section consumes in the cursor
                // arithmetic.
                box = new BoxObj(paneWithText.XAxis.Scale.Min, paneWithText.YAxis.Scale.Max, 7f, 57f, clr, clr);
                box.Tag = "Phase A";
                paneWithText.GraphObjList.Add(box);
                label.FontSpec.Size = 16f;
                label.FontSpec.IsBold = true;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= lblInterval;
                // The cursor is passed by value, so CreatePhaseSection's own decrements do not
                // move it. The caller advances it explicitly afterwards.
                CreatePhaseSection(paneWithText, DescriptionPanelPos_x, DescriptionPanelPos_y, _phases == 2 ? "ab" : "a", "a");
                // Header gap 7 plus 50 makes 57 per section. A skipped section subtracts the same
                // 57 in the else branch, so later sections and the totals keep the same y
                // whichever phases exist. Trace: 95, then 88, then 38 for B's header, then -19 for
                // C's header, then -76 for the frequency row.
                DescriptionPanelPos_y -= 50;
            }
            else
                DescriptionPanelPos_y -= 57;
            // Phase B gets a section only with three phases or in single-phase B mode. Two-phase
            // mode has no B row.
            if (_phases > 2 || singlePhase == "B")
            {
                label = new TextObj(ARM.Properties.CommonResource.cPhaseB, -50, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Center);
                box = new BoxObj(paneWithText.XAxis.Scale.Min,
                                       paneWithText.YAxis.Scale.Max - 57f,
                                       7f,
                                       57f,
                                       phasesBColor, phasesBColor);
                box.Tag = "Phase B";
                paneWithText.GraphObjList.Add(box);
                label.FontSpec.Size = 16f;
                label.FontSpec.IsBold = true;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= lblInterval;
                CreatePhaseSection(paneWithText, DescriptionPanelPos_x, DescriptionPanelPos_y, "b", "b");
                DescriptionPanelPos_y -= 50;
            }
            else
                DescriptionPanelPos_y -= 57;
            // Phase C's condition mirrors A's. In two-phase mode the C section is labelled CB for
            // voltage and c for current.
            if (_phases > 1 || singlePhase == "C")
            {
                var clr = _phases == 2 ? phasesBCColor : phasesCColor;
                label = new TextObj(ARM.Properties.CommonResource.cPhaseC, -50, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Center);
                box = new BoxObj(paneWithText.XAxis.Scale.Min,
                                       paneWithText.YAxis.Scale.Max - 114f,
                                       7f,
                                       57f,
                                       clr, clr);
                box.Tag = "Phase C";
                paneWithText.GraphObjList.Add(box);
                label.FontSpec.Size = 16f;
                label.FontSpec.IsBold = true;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= lblInterval;
                CreatePhaseSection(paneWithText, DescriptionPanelPos_x, DescriptionPanelPos_y, _phases == 2 ? "cb" : "c", "c");
                DescriptionPanelPos_y -= 50;
            }
            else
                DescriptionPanelPos_y -= 57;
            // Summary captions start at y=-76 (frequency), then the totals header at -83, then
            // active, reactive, full power and cos φ at -91, -99, -107 and -115. The value rows
            // drawn later land on exactly these heights.
            if (_phases > 0)
            {
                label = new TextObj(ARM.Properties.CommonResource.cFreq + ":", DescriptionPanelPos_x, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Right, AlignV.Center);
                label.FontSpec.Size = 17;
                label.FontSpec.Border.IsVisible = false;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= lblInterval;
                label = new TextObj(ARM.Properties.CommonResource.cPhaseSum, -50, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 16;
                label.FontSpec.IsBold = true;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= 8f;
                label = new TextObj(ARM.Properties.CommonResource.cActivePower, DescriptionPanelPos_x, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Right, AlignV.Center);
                label.FontSpec.Size = 17;
                label.FontSpec.Border.IsVisible = false;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= 8;
                label = new TextObj(ARM.Properties.CommonResource.cReactivePower, DescriptionPanelPos_x, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Right, AlignV.Center);
                label.FontSpec.Size = 17;
                label.FontSpec.Border.IsVisible = false;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= 8;
                label = new TextObj(ARM.Properties.CommonResource.cFullPower, DescriptionPanelPos_x, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Right, AlignV.Center);
                label.FontSpec.Size = 17;
                label.FontSpec.Border.IsVisible = false;
                paneWithText.GraphObjList.Add(label);
                DescriptionPanelPos_y -= 8;
                label = new TextObj("Cos φ:", DescriptionPanelPos_x, DescriptionPanelPos_y, CoordType.AxisXYScale,
                AlignH.Right, AlignV.Center);
                label.FontSpec.Size = 17;
                label.FontSpec.Border.IsVisible = false;
                paneWithText.GraphObjList.Add(label);
            }

            // The dial pane spans ±120 on both axes. This leaves room outside the radius-100
            // circle for the degree marks and arrow captions.
            paneWithDiagram.Title.Text = " ";
            paneWithDiagram.XAxis.Scale.Min = -120;
            paneWithDiagram.XAxis.Scale.Max = 120;
            paneWithDiagram.YAxis.Scale.Min = -120;
            paneWithDiagram.YAxis.Scale.Max = 120;
            paneWithDiagram.XAxis.IsVisible = false;
            paneWithDiagram.YAxis.IsVisible = false;
            paneWithDiagram.Legend.FontSpec.Size = 17F;

            // A circle of radius 100 around the origin is drawn behind the grid, with grey axis
            // lines crossing it. Together they form the dial for the arrows.
            EllipseObj ellipse = new EllipseObj(-100, 100, 200, 200, Color.DarkGray, Color.White);
            ellipse.ZOrder = ZOrder.F_BehindGrid;
            paneWithDiagram.GraphObjList.Add(ellipse);
            LineObj horLine = new LineObj(Color.DarkGray, -110, 0, 110, 0);
            paneWithDiagram.GraphObjList.Add(horLine);
            LineObj verLine = new LineObj(Color.DarkGray, 0, -110, 0, 110);
            paneWithDiagram.GraphObjList.Add(verLine);
            horLine.ZOrder = ZOrder.E_BehindCurves;
            verLine.ZOrder = ZOrder.E_BehindCurves;
            // Marks every 30° around the dial. Angles run clockwise from the top, the same
            // convention as the arrows below.
            AddTip(paneWithDiagram, 0);
            AddTip(paneWithDiagram, 30);
            AddTip(paneWithDiagram, 60);
            AddTip(paneWithDiagram, 90);
            AddTip(paneWithDiagram, 120);
            AddTip(paneWithDiagram, 150);
            AddTip(paneWithDiagram, 180);
            AddTip(paneWithDiagram, 210);
            AddTip(paneWithDiagram, 240);
            AddTip(paneWithDiagram, 270);
            AddTip(paneWithDiagram, 300);
            AddTip(paneWithDiagram, 330);

            // With no date, the panes keep only the static captions and the empty dial. No query
            // runs and no readings are read from the Hashtable.
            if (_selectedDate == null)
                return;

            // Placeholders: {0} is the selected date, {1} is the feeder id parsed from
            // "_selectedFiders" (Int32.Parse throws on non-numeric text), and {2} is the prefix
            // put in front of every database function name. The code reads Rows[0], so the query
            // must return at least one row.
            DataTable dtable = dm.ExecQry(string.Format(@"
select {2}fgetfiderpath(f.idfiders, 0) path, nameFider, serial,
	ty.nametype, {2}fgetfiderkoefuh(f.idfiders, {0}) kuh, {2}fgetfiderkoeful(f.idfiders, {0}) kul,
	{2}fgetfiderkoefih(f.idfiders, {0}) kih, {2}fgetfiderkoefil(f.idfiders, {0}) kil, f.idfiders, tto.nametype nametypeTO
from t_fiders f, t_Schet s, sp_usertypeschet ty, sp_typefiders tto where f.idFiders={1} and s.idSchet = {2}fgetidschet(f.idFiders, {0}) 
and s.idsubtypeschet = ty.idsubtype and f.idtypefider = tto.idtypefider",
            MainVar.DateToDateTimeFormatNoZone(_selectedDate.Value), Int32.Parse(_selectedFiders), MainVar.FuncPrefix));

            // The address shown is the database path, unless "_selecedLinks" holds a non-empty
            // text for this feeder id, in which case that text replaces it.
            var fiderAddress = dtable.Rows[0]["path"].ToString();
            if (tempSelectedLinks.ContainsKey(Int32.Parse(dtable.Rows[0]["idfiders"].ToString())))
            {
                if (tempSelectedLinks[Int32.Parse(dtable.Rows[0]["idfiders"].ToString())] != "")
                    fiderAddress = tempSelectedLinks[Int32.Parse(dtable.Rows[0]["idfiders"].ToString())];;
            }

            // Title layout is date, address, feeder name with its type, serial, then meter type
            // with the voltage ratio kuh/kul and current ratio kih/kil.
            paneWithDiagram.Title.Text = _selectedDate + "\n" + fiderAddress + "\n" + dtable.Rows[0]["nameFider"]?.ToString() + " (" + dtable.Rows[0]["nametypeTO"]?.ToString()
                + ")\nSN: " + dtable.Rows[0]["serial"]?.ToString() + " " + ARM.Properties.CommonResource.fType
                + ": " + dtable.Rows[0]["nametype"]?.ToString() + " Ku = " + dtable.Rows[0]["kuh"]?.ToString() + "/" + dtable.Rows[0]["kul"]?.ToString()
                              + " Ki = " + dtable.Rows[0]["kih"]?.ToString() + "/" + dtable.Rows[0]["kil"]?.ToString();
            paneWithDiagram.Title.FontSpec.Size = 14f;
            // Readings start one unit right of the right-aligned captions.
            double i = DescriptionPanelPos_x + 1;

            // Each phase block resets the cursor to the row its captions were drawn on: 88 for A,
            // 31 for B and -26 for C. It then steps down 8 per row through U, I, cos φ, P, Q and
            // S. The row order must match CreatePhaseSection.
            if (_phases != 1 || singlePhase == "A")
            {
                DescriptionPanelPos_y = 88f;
                //Отображение данных с прибора по фазе А
                label = new TextObj(data["ua"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y, CoordType.AxisXYScale,
                              AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);

                // Only the exact text "0" counts as zero current and is highlighted in bold on an
                // orange-red fill. Text such as "0.0" or "" is drawn normally.
                if (data["ia"].ToString() == "0")
                {
                    label = new TextObj(data["ia"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                        AlignH.Left, AlignV.Center);
                    label.FontSpec.Size = 18;
                    label.FontSpec.Family = "Courier";
                    label.FontSpec.FontColor = Color.Black;
                    label.FontSpec.IsBold = true;
                    label.FontSpec.Fill = new Fill(Color.OrangeRed);
                    paneWithText.GraphObjList.Add(label);
                }
                else
                {
                    label = new TextObj(data["ia"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                        AlignH.Left, AlignV.Center);
                    label.FontSpec.Size = 18;
                    label.FontSpec.Family = "Courier";
                    paneWithText.GraphObjList.Add(label);
                }

                // The phase angle is stored in degrees and converted to radians for Math.Cos. For
                // example, 60 gives "0.5000" with "F04".
                label = new TextObj(Math.Cos(Double.Parse(data["pfanga"].ToString()) * Math.PI / 180)
                    .ToString("F04").PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
                // The rounded angle goes on the same row as cos φ, 67 units further left, under
                // the power header written by CreatePhaseSection. Rounding is away from zero, so
                // 12.5 shows as 13 and -12.5 as -13.
                label = new TextObj(Math.Round(Double.Parse(data["pfanga"].ToString()), 0, MidpointRounding.AwayFromZero).ToString().PadLeft(3, ' '), i - 67, DescriptionPanelPos_y,
                  CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
                // These Double.Parse calls have no empty-string check, unlike the totals below, so
                // each displayed phase needs numeric text in its angle and power keys. Parsing
                // follows the current culture.
                label = new TextObj(Math.Round(Double.Parse(data["wa"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Family = "Courier";
                label.FontSpec.Size = 18;
                paneWithText.GraphObjList.Add(label);

                label = new TextObj(Math.Round(Double.Parse(data["qa"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Family = "Courier";
                label.FontSpec.Size = 18;
                paneWithText.GraphObjList.Add(label);

                label = new TextObj(Math.Round(Double.Parse(data["vaa"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
            }

            // Phase B readings are placed at 31, the header row 38 minus the 7-unit gap.
            if (_phases > 2 || singlePhase == "B")
            {
                DescriptionPanelPos_y = 31f;
                //Отображение данных с прибора по фазе B
                label = new TextObj(data["ub"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y, CoordType.AxisXYScale,
                              AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);

                if (data["ib"].ToString() == "0")
                {
                    label = new TextObj(data["ib"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                        AlignH.Left, AlignV.Center);
                    label.FontSpec.Size = 18;
                    label.FontSpec.Family = "Courier";
                    label.FontSpec.FontColor = Color.Black;
                    label.FontSpec.IsBold = true;
                    label.FontSpec.Fill = new Fill(Color.OrangeRed);
                    paneWithText.GraphObjList.Add(label);
                }
                else
                {
                    label = new TextObj(data["ib"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                        AlignH.Left, AlignV.Center);
                    label.FontSpec.Size = 18;
                    label.FontSpec.Family = "Courier";
                    paneWithText.GraphObjList.Add(label);
                }

                label = new TextObj(Math.Cos(Double.Parse(data["pfangb"].ToString()) * Math.PI / 180)
                    .ToString("F04").PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
                label = new TextObj(Math.Round(Double.Parse(data["pfangb"].ToString()), 0, MidpointRounding.AwayFromZero).ToString().PadLeft(3, ' '), i - 67, DescriptionPanelPos_y,
                  CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
                label = new TextObj(Math.Round(Double.Parse(data["wb"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Family = "Courier";
                label.FontSpec.Size = 18;
                paneWithText.GraphObjList.Add(label);

                label = new TextObj(Math.Round(Double.Parse(data["qb"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Family = "Courier";
                label.FontSpec.Size = 18;
                paneWithText.GraphObjList.Add(label);

                label = new TextObj(Math.Round(Double.Parse(data["vab"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
            }

            // When no C block is drawn, the cursor is set to -66, the value it would reach after
            // C's six rows (-26 - 5×8). The frequency row then still lands at -76.
            if (_phases != 1 || singlePhase == "C")
            {
                DescriptionPanelPos_y = -26f;
                //Отображение данных с прибора по фазе C
                label = new TextObj(data["uc"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y, CoordType.AxisXYScale,
                              AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);

                if (data["ic"].ToString() == "0")
                {
                    label = new TextObj(data["ic"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                        AlignH.Left, AlignV.Center);
                    label.FontSpec.Size = 18;
                    label.FontSpec.Family = "Courier";
                    label.FontSpec.FontColor = Color.Black;
                    label.FontSpec.IsBold = true;
                    label.FontSpec.Fill = new Fill(Color.OrangeRed);
                    paneWithText.GraphObjList.Add(label);
                }
                else
                {
                    label = new TextObj(data["ic"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                        AlignH.Left, AlignV.Center);
                    label.FontSpec.Size = 18;
                    label.FontSpec.Family = "Courier";
                    paneWithText.GraphObjList.Add(label);
                }

                label = new TextObj(Math.Cos(Double.Parse(data["pfangc"].ToString()) * Math.PI / 180)
                    .ToString("F04").PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
                label = new TextObj(Math.Round(Double.Parse(data["pfangc"].ToString()), 0, MidpointRounding.AwayFromZero).ToString().PadLeft(3, ' '), i - 67, DescriptionPanelPos_y,
                  CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
                label = new TextObj(Math.Round(Double.Parse(data["wc"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Family = "Courier";
                label.FontSpec.Size = 18;
                paneWithText.GraphObjList.Add(label);

                label = new TextObj(Math.Round(Double.Parse(data["qc"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Family = "Courier";
                label.FontSpec.Size = 18;
                paneWithText.GraphObjList.Add(label);

                label = new TextObj(Math.Round(Double.Parse(data["vac"].ToString()), 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
                    AlignH.Left, AlignV.Center);
                label.FontSpec.Size = 18;
                label.FontSpec.Family = "Courier";
                paneWithText.GraphObjList.Add(label);
            }
            else
                DescriptionPanelPos_y = -66;
            // 10 below -66 gives -76, the frequency caption's row.
            label = new TextObj(data["freq"].ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 10, CoordType.AxisXYScale,
                              AlignH.Left, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Family = "Courier";
            paneWithText.GraphObjList.Add(label);

            // Totals come from "p", "q" and "s" when present. Otherwise they are sums of the
            // per-phase values, with empty text counted as 0.
            double Pa = 0;
            double Qa = 0;
            double Sa = 0;

            // The conditional operator has the lowest precedence, so the whole sum is the fallback
            // branch. For example, wa=1, wb="", wc=2 gives Pa=3.
            if (_phases > 2)
            {
                Pa = (data.ContainsKey("p")) ? Double.Parse(data["p"].ToString()) : ((data["wa"].ToString() == "") ? 0 : Double.Parse(data["wa"].ToString())) +
                      ((data["wb"].ToString() == "") ? 0 : Double.Parse(data["wb"].ToString())) + ((data["wc"].ToString() == "") ? 0 : Double.Parse(data["wc"].ToString()));
                Qa = (data.ContainsKey("q")) ? Double.Parse(data["q"].ToString()) : ((data["qa"].ToString() == "") ? 0 : Double.Parse(data["qa"].ToString())) +
                      ((data["qb"].ToString() == "") ? 0 : Double.Parse(data["qb"].ToString())) + ((data["qc"].ToString() == "") ? 0 : Double.Parse(data["qc"].ToString()));
                Sa = (data.ContainsKey("s")) ? Double.Parse(data["s"].ToString()) : ((data["vaa"].ToString() == "") ? 0 : Double.Parse(data["vaa"].ToString())) +
                      ((data["vab"].ToString() == "") ? 0 : Double.Parse(data["vab"].ToString())) + ((data["vac"].ToString() == "") ? 0 : Double.Parse(data["vac"].ToString()));
            }
            else
            {
                // With fewer than three phases, only A and C are summed. wb, qb and vab are not
                // included.
                Pa = (data.ContainsKey("p")) ? Double.Parse(data["p"].ToString()) : ((data["wa"].ToString() == "") ? 0 : Double.Parse(data["wa"].ToString())) +
                    ((data["wc"].ToString() == "") ? 0 : Double.Parse(data["wc"].ToString()));
                Qa = (data.ContainsKey("q")) ? Double.Parse(data["q"].ToString()) : ((data["qa"].ToString() == "") ? 0 : Double.Parse(data["qa"].ToString())) +
                    ((data["qc"].ToString() == "") ? 0 : Double.Parse(data["qc"].ToString()));
                Sa = (data.ContainsKey("s")) ? Double.Parse(data["s"].ToString()) : ((data["vaa"].ToString() == "") ? 0 : Double.Parse(data["vaa"].ToString())) +
                    ((data["vac"].ToString() == "") ? 0 : Double.Parse(data["vac"].ToString()));
            }

            // The totals rows at -91, -99, -107 and -115 match the captions drawn in the summary
            // block.
            label = new TextObj(Math.Round(Pa, 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 15, CoordType.AxisXYScale,
              AlignH.Left, AlignV.Center);
            label.FontSpec.Family = "Courier";
            label.FontSpec.Size = 18;
            paneWithText.GraphObjList.Add(label);

            label = new TextObj(Math.Round(Qa, 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
              AlignH.Left, AlignV.Center);
            label.FontSpec.Family = "Courier";
            label.FontSpec.Size = 18;
            paneWithText.GraphObjList.Add(label);

            label = new TextObj(Math.Round(Sa, 5, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' '), i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
              AlignH.Left, AlignV.Center);
            label.FontSpec.Family = "Courier";
            label.FontSpec.Size = 18;
            paneWithText.GraphObjList.Add(label);

            // "fi" is shown as given, without padding. Otherwise cos φ is P/S rounded to 4 places
            // (Pa=3, Sa=4 gives 0.75), and " - " is shown when S is zero.
            label = new TextObj((data.ContainsKey("fi")) ? data["fi"].ToString() : (Sa != 0) ? Math.Round(Pa / Sa, 4, MidpointRounding.AwayFromZero).ToString().PadLeft(8, ' ') : " - ",
                i, DescriptionPanelPos_y -= 8, CoordType.AxisXYScale,
              AlignH.Left, AlignV.Center);
            label.FontSpec.Family = "Courier";
            label.FontSpec.Size = 18;
            paneWithText.GraphObjList.Add(label);

            double Ix = 0;
            double Iy = 0;
            double rUa = ((data["ua"].ToString() == "")) ? 0 : Convert.ToDouble(data["ua"]);
            double rUb = ((data["ub"].ToString() == "")) ? 0 : Convert.ToDouble(data["ub"]);
            double rUc = ((data["uc"].ToString() == "")) ? 0 : Convert.ToDouble(data["uc"]);
            // The maximum is taken from the raw values before the two-phase division. The longest
            // voltage arrow is therefore 90 only for a phase whose voltage equals this maximum.
            double rUmax = FindMax(rUa, rUb, rUc);
            // In two-phase mode the phase voltages are derived from ua and uc divided by √3 (100
            // gives about 57.74). B reuses A's value, so the B arrow matches A's length.
            if (_phases == 2)
            {
                rUa = (double)rUa / Math.Sqrt(3);
                rUb = rUa;
                rUc = (double)rUc / Math.Sqrt(3);
            }

            // Currents are compared by magnitude, so a negative reading can still set the scale
            // that every current arrow is divided by.
            double rImax = FindMax(
                (data["ia"].ToString() == "") ? 0 : Math.Abs(Convert.ToDouble(data["ia"])),
                (data["ib"].ToString() == "") ? 0 : Math.Abs(Convert.ToDouble(data["ib"])),
                (data["ic"].ToString() == "") ? 0 : Math.Abs(Convert.ToDouble(data["ic"]))
                );


            // Single-phase mode draws one voltage arrow straight up and one current arrow rotated
            // by that phase's angle.
            if (singlePhase != string.Empty)
            {

                double phang = 0;
                double curU = 0;
                double curI = 0;
                Color newColor = phasesAColor;
                string strU = "";
                string strI = "";
                // одна фаза
                switch (singlePhase)
                {
                    case "A":
                        // Each case takes the angle, voltage, current, color and captions of the
                        // selected phase. Empty text becomes 0 here, unlike in the value rows
                        // above.
                        phang = (data["pfanga"].ToString() == "") ? 0 : Double.Parse(data["pfanga"].ToString());
                        curU = (data["ua"].ToString() == "") ? 0 : Double.Parse(data["ua"].ToString());
                        curI = (data["ia"].ToString() == "") ? 0 : Double.Parse(data["ia"].ToString());
                        newColor = phasesAColor;
                        strU = "Ua";
                        strI = "Ia";
                        break;
                    case "B":
                        phang = (data["pfangb"].ToString() == "") ? 0 : Double.Parse(data["pfangb"].ToString());
                        curU = (data["ub"].ToString() == "") ? 0 : Double.Parse(data["ub"].ToString());
                        curI = (data["ib"].ToString() == "") ? 0 : Double.Parse(data["ib"].ToString());
                        newColor = phasesBColor;
                        strU = "Ub";
                        strI = "Ib";
                        break;
                    case "C":
                        phang = (data["pfangc"].ToString() == "") ? 0 : Double.Parse(data["pfangc"].ToString());
                        curU = (data["uc"].ToString() == "") ? 0 : Double.Parse(data["uc"].ToString());
                        curI = (data["ic"].ToString() == "") ? 0 : Double.Parse(data["ic"].ToString());
                        newColor = phasesCColor;
                        strU = "Uc";
                        strI = "Ic";
                        break;
                }


                // Voltage arrows are scaled so the largest voltage reaches 90 of the dial's 100.
                // For example, U=115 with rUmax=230 gives 45. A zero maximum yields a zero-length
                // arrow instead of dividing by zero.
                double curUDiv = 0;
                //Painting U
                curUDiv = (rUmax == 0) ? 0 : (double)(90 * curU / rUmax);
                // An arrow from the origin straight up; the 15 is the arrowhead size. Its position
                // is in the pane's axis scale, so it follows the ±120 range.
                ArrowObj vectorLine = new ArrowObj(newColor, 15f, 0, 0, 0, curUDiv)
                {
                    Line =
                    {
                        Width = 2
                    },
                    Location =
                    {
                     CoordinateFrame = CoordType.AxisXYScale
                    }
                };

                // Nothing is drawn for a phase whose voltage and current are both zero.
                if (curU != 0 || curI != 0)
                {
                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    // AddVectorMark adds 10 to y, so this caption sits at (8, curUDiv + 5), just
                    // right of the arrow tip.
                    AddVectorMark(paneWithDiagram, 8, curUDiv - 5, strU);
                }

                //Painting I
                if (curU != 0 || curI != 0)
                {
                    // Current arrows use at most 70, inside the voltage arrows' 90. A zero current
                    // is still drawn with length 7, so its direction stays visible.
                    var imod = Math.Abs((rImax == 0) ? 0 : (double)(70 * curI / rImax));
                    if (imod == 0)
                        imod = 7;
                    // Sine gives x and cosine gives y, so the angle runs clockwise from the
                    // vertical voltage arrow. For example, I=Imax and 30° gives (35, 60.62).
                    var pointerImove = imod * Math.Sin(phang * Math.PI / 180);
                    var pointerImove2 = imod * Math.Cos(phang * Math.PI / 180);

                    vectorLine = new ArrowObj(newColor, 15f, 0, 0, pointerImove, pointerImove2)
                    {
                        Line =
                        {
                            Width = 2
                        },
                        Location =
                        {
                         CoordinateFrame = CoordType.AxisXYScale
                        }
                    };
                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    AddVectorMark(paneWithDiagram, pointerImove, pointerImove2, strI);
                }

            }
            else
            {

                //Painting
                //Draw U
                double curU = rUa;
                // Multi-phase mode: A's voltage is drawn straight up. B and C are drawn at their
                // own angles, and the currents are drawn relative to those angles.
                double curI = (data["ia"].ToString() == "") ? 0 : Double.Parse(data["ia"].ToString());
                double curUDiv = (rUmax == 0) ? 0 : (double)(90 * curU / rUmax);
                ArrowObj vectorLine = new ArrowObj(phasesAColor, 15f, 0, 0, 0, curUDiv)
                {
                    Line =
                    {
                        Width = 2
                    },
                    Location =
                    {
                     CoordinateFrame = CoordType.AxisXYScale
                    }
                };

                // In two-phase mode the derived phase voltages are dashed, so they stand apart
                // from the solid line-voltage arrows drawn later. The cast is needed because the
                // Line property is defined on LineObj.
                if (_phases == 2)
                {
                    ((LineObj)vectorLine).Line.Style = System.Drawing.Drawing2D.DashStyle.Custom;
                    ((LineObj)vectorLine).Line.DashOn = 5f;
                    ((LineObj)vectorLine).Line.DashOff = 5f;
                }
                if (curU != 0 || curI != 0)
                {
                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    AddVectorMark(paneWithDiagram, 8, curUDiv - 5, "Ua");
                }

                // Two-phase mode always uses 120°. Otherwise the angle comes from "phangb",
                // defaulting to 120 when its text is empty; the key must exist, because a null
                // entry makes ToString() throw.
                var phangb = (double)((_phases == 2) ? 120 : (data["phangb"].ToString() == "") ? 120 : Double.Parse(data["phangb"].ToString()));
                //Draw U2
                curU = rUb;
                curI = (data["ib"].ToString() == "") ? 0 : Double.Parse(data["ib"].ToString());
                curUDiv = (rUmax == 0) ? 0 : (double)(90 * curU / rUmax);
                // An angle of exactly 0 with a non-zero voltage is treated as missing, so the
                // arrow is put at 120° and does not overlap A's vertical arrow.
                if (phangb == 0 && curU != 0)
                    phangb = 120;
                // y3 receives the sine and is passed as the horizontal end point, while x3 is the
                // vertical one. This is the same clockwise-from-top convention as the dial marks.
                var y3 = curUDiv * Math.Sin(phangb * Math.PI / 180);
                var x3 = curUDiv * Math.Cos(phangb * Math.PI / 180);

                vectorLine = new ArrowObj(phasesBColor, 15f, 0, 0, y3, x3)
                {
                    Line =
                    {
                        Width = 2
                    },
                    Location =
                    {
                     CoordinateFrame = CoordType.AxisXYScale
                    }
                };

                if (_phases == 2)
                {
                    ((LineObj)vectorLine).Line.Style = System.Drawing.Drawing2D.DashStyle.Custom;
                    ((LineObj)vectorLine).Line.DashOn = 5f;
                    ((LineObj)vectorLine).Line.DashOff = 5f;
                }

                if (curU != 0 || curI != 0)
                {
                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    AddVectorMark(paneWithDiagram, y3, x3, "Ub");
                }

                // C follows the same rules as B, with 240° as the fixed two-phase value and as the
                // fallback.
                var phangc = (double)((_phases == 2) ? 240 : (data["phangc"].ToString() == "") ? 240 : Double.Parse(data["phangc"].ToString()));
                //Draw U3
                curU = rUc;
                curI = (data["ic"].ToString() == "") ? 0 : Double.Parse(data["ic"].ToString());
                curUDiv = (rUmax == 0) ? 0 : (double)(90 * curU / rUmax);
                if (phangc == 0 && curU != 0)
                    phangc = 240;
                y3 = (double)curUDiv * Math.Sin(phangc * Math.PI / 180);
                x3 = (double)curUDiv * Math.Cos(phangc * Math.PI / 180);

                vectorLine = new ArrowObj(phasesCColor, 15f, 0, 0, y3, x3)
                {
                    Line =
                    {
                        Width = 2
                    },
                    Location =
                    {
                     CoordinateFrame = CoordType.AxisXYScale
                    }
                };

                if (_phases == 2)
                {
                    ((LineObj)vectorLine).Line.Style = System.Drawing.Drawing2D.DashStyle.Custom;
                    ((LineObj)vectorLine).Line.DashOn = 5f;
                    ((LineObj)vectorLine).Line.DashOff = 5f;
                }

                if (curU != 0 || curI != 0)
                {
                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    AddVectorMark(paneWithDiagram, y3, x3, "Uc");
                }
                // Angle of the CB line voltage. It stays 270 outside two-phase mode and is then
                // used only as the default.
                double delta = 270;

                // Two-phase mode adds the measured line voltages. Uab uses the raw ua at a fixed
                // -30°, and Ucb uses the raw uc at an angle taken from "phangc".
                if (_phases == 2)
                {
                    //Draw U для двух фаз (сумма)
                    double phangbc = -30;
                    // The raw value, not the √3-reduced one, is used here, so with equal inputs
                    // this arrow is √3 times the dashed phase arrows.
                    curU = (data["ua"].ToString() == "") ? 0 : Convert.ToDouble(data["ua"]);
                    curUDiv = (rUmax == 0) ? 0 : (double)(90 * curU / rUmax);
                    y3 = curUDiv * Math.Sin(phangbc * Math.PI / 180);
                    x3 = curUDiv * Math.Cos(phangbc * Math.PI / 180);

                    vectorLine = new ArrowObj(phasesACColor, 15f, 0, 0, y3, x3)
                    {
                        Line =
                        {
                            Width = 2
                        },
                        Location =
                        {
                         CoordinateFrame = CoordType.AxisXYScale
                        }
                    };
                    // curI still holds phase C's current from the Uc step above, so a non-zero ic
                    // is enough for this arrow to appear.
                    if (curU != 0 || curI != 0)
                    {
                        paneWithDiagram.GraphObjList.Add(vectorLine);
                        // Offsets move the caption off the arrow tip. AddVectorMark's extra 10 in
                        // y puts "Uab" at (tip x + 10, tip y).
                        AddVectorMark(paneWithDiagram, y3 + 10, x3 - 10, "Uab");
                    }
                    //Draw U для двух фаз (разность)
                    phangbc = (double)((data["phangc"].ToString() == "") ? 0 : Double.Parse(data["phangc"].ToString()));
                    // "phangc" minus 30 must fall between 260 and 280, otherwise 270 is used. For
                    // example, 300 gives 270 and is kept, while 240 gives 210 and is replaced by
                    // 270.
                    phangbc = phangbc - 30;
                    if (phangbc < 260 || phangbc > 280)
                        phangbc = 270;
                    // The chosen angle is kept so the C current in two-phase mode is drawn
                    // relative to this line voltage.
                    delta = phangbc;
                    curU = (data["uc"].ToString() == "") ? 0 : Convert.ToDouble(data["uc"]);
                    curUDiv = (rUmax == 0 ? 0 : (double)(90 * curU / rUmax));
                    y3 = (double)curUDiv * Math.Sin(phangbc * Math.PI / 180);
                    x3 = (double)curUDiv * Math.Cos(phangbc * Math.PI / 180);
                    vectorLine = new ArrowObj(phasesBCColor, 15f, 0, 0, y3, x3)
                    {
                        Line =
                        {
                            Width = 2
                        },
                        Location =
                        {
                         CoordinateFrame = CoordType.AxisXYScale
                        }
                    };
                    if (curU != 0 || curI != 0)
                    {
                        paneWithDiagram.GraphObjList.Add(vectorLine);
                        AddVectorMark(paneWithDiagram, y3 + 10, x3 - 5, "Ucb");
                    }
                }



                //Draw I
                var Pcur = new PointPairList();

                // A's current angle is measured from A's voltage at 0°. In two-phase mode it is
                // shifted by -30° so it is measured from the Uab arrow instead.
                var phang1 = (double)((data["pfanga"].ToString() == "") ? 0 : Double.Parse(data["pfanga"].ToString()));
                if (_phases == 2)
                    phang1 = phang1 - 30;
                curU = rUa;

                curI = (double)((data["ia"].ToString() == "") ? 0 : Double.Parse(data["ia"].ToString()));

                if (curU != 0 || curI != 0)
                {
                    var imod = Math.Abs((rImax == 0) ? 0 : (double)(70 * curI / rImax));

                    if (imod == 0)
                        imod = 7;
                    Ix = (double)imod * Math.Sin(phang1 * Math.PI / 180);
                    Iy = (double)imod * Math.Cos(phang1 * Math.PI / 180);
                    Pcur.Add(Ix, Iy);

                    vectorLine = new ArrowObj(phasesAColor, 15f, 0, 0, Ix, Iy)
                    {
                        Line =
                        {
                            Width = 2
                        },
                        Location =
                        {
                         CoordinateFrame = CoordType.AxisXYScale
                        }
                    };

                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    AddVectorMark(paneWithDiagram, Ix, Iy, "Ia");
                }

                // A B current is drawn only with three phases. Its angle is added to the angle of
                // B's voltage arrow, so it is relative to Ub.
                if (_phases == 3)
                {
                    phang1 = (double)((data["pfangb"].ToString() == "") ? 0 : Double.Parse(data["pfangb"].ToString()));
                    phang1 += phangb;
                    curU = rUb;
                    curI = (data["ib"].ToString() == "") ? 0 : Double.Parse(data["ib"].ToString());

                    if (curU != 0 || curI != 0)
                    {
                        var imod = Math.Abs((rImax == 0) ? 0 : (double)(70 * curI / rImax));

                        if (imod == 0)
                            imod = 7;
                        var pointerI1x2 = (double)imod * Math.Sin(phang1 * Math.PI / 180);
                        var pointerI1y2 = (double)imod * Math.Cos(phang1 * Math.PI / 180);
                        if (Ix == 0 && Iy == 0)
                        {
                            Ix = pointerI1x2;
                            Iy = pointerI1y2;
                        }
                        Pcur.Add(pointerI1x2, pointerI1y2);

                        vectorLine = new ArrowObj(phasesBColor, 15f, 0, 0, pointerI1x2, pointerI1y2)
                        {
                            Line =
                        {
                            Width = 2
                        },
                            Location =
                        {
                         CoordinateFrame = CoordType.AxisXYScale
                        }
                        };
                        paneWithDiagram.GraphObjList.Add(vectorLine);
                        AddVectorMark(paneWithDiagram, pointerI1x2, pointerI1y2, "Ib");
                    }
                }


                // C's current angle is added to the angle of C's voltage arrow.
                phang1 = (double)((data["pfangc"].ToString() == "") ? 0 : Double.Parse(data["pfangc"].ToString()));
                if (_phases == 2)
                {
                    // With phangc fixed at 240 in two-phase mode, the -240 and the later +240
                    // cancel, so Ic ends at pfangc + delta, relative to the Ucb arrow. For
                    // example, pfangc=10 and delta=270 gives 280°. A negative remainder from %
                    // still gives the right sine and cosine.
                    phang1 = ((phang1 + delta - 240) % 360);
                }
                phang1 += phangc;
                curU = rUc;
                curI = (data["ic"].ToString() == "") ? 0 : Double.Parse(data["ic"].ToString());

                if (curU != 0 || curI != 0)
                {
                    var imod = Math.Abs((rImax == 0) ? 0 : (double)(70 * curI / rImax));
                    if (imod == 0)
                        imod = 7;
                    var pointerI1x3 = (double)imod * Math.Sin(phang1 * Math.PI / 180);
                    var pointerI1y3 = (double)imod * Math.Cos(phang1 * Math.PI / 180);
                    if (Ix == 0 && Iy == 0)
                    {
                        Ix = pointerI1x3;
                        Iy = pointerI1y3;
                    }
                    Pcur.Add(pointerI1x3, pointerI1y3);

                    vectorLine = new ArrowObj(phasesCColor, 15f, 0, 0, pointerI1x3, pointerI1y3)
                    {
                        Line =
                        {
                            Width = 2
                        },
                        Location =
                        {
                         CoordinateFrame = CoordType.AxisXYScale
                        }
                    };

                    paneWithDiagram.GraphObjList.Add(vectorLine);
                    AddVectorMark(paneWithDiagram, pointerI1x3, pointerI1y3, "Ic");
                }

                Pcur.Add(Ix, Iy);

                // The dashed ring of radius 70 marks the full length of the current arrows. It
                // depends only on phase C's voltage and current, the last values left in curU and
                // curI.
                if (curU != 0 || curI != 0)
                {

                    var cirlce = new EllipseObj(-70, 70, 140, 140, Color.DarkGray, Color.White);
                    cirlce.ZOrder = ZOrder.E_BehindCurves;
                    cirlce.Border.Style = System.Drawing.Drawing2D.DashStyle.DashDot;
                    cirlce.Border.DashOff = 10.0F;
                    cirlce.Border.DashOn = 10.0F;
                    var sector = cirlce;
                    paneWithDiagram.GraphObjList.Add(sector);
                }
            }

            // Only the dial's chart area gets the white fill. The text pane's fill is left as it
            // was.
            paneWithDiagram.Chart.Fill = new Fill(Color.White);
        }

        /// <summary>
        /// Writes the captions for one phase block at right-aligned HorPosition, starting at
        /// VertPosition and stepping 8 per row. UName and IName are inserted into the voltage and
        /// current caption formats. The row order U, I, cos φ, active, reactive, full power must
        /// match the value rows in DrawVectorDiagram.
        /// </summary>
        public void CreatePhaseSection(GraphPane pane, double HorPosition, double VertPosition, string UName, string IName)
        {
            var label = new TextObj(string.Format(ARM.Properties.CommonResource.cPhaseSectionU, UName),
                HorPosition, VertPosition, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            label = new TextObj(string.Format(ARM.Properties.CommonResource.cPhaseSectionI, IName),
                HorPosition, VertPosition -= 8, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            // Cos φ is placed 5 units left of the other captions.
            label = new TextObj(ARM.Properties.CommonResource.cPhaseSectionCos,
                HorPosition - 5, VertPosition -= 8, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            // The power header shares the cos φ row but sits 67 to the left. The rounded angle
            // value is printed at the matching x - 67 position.
            label = new TextObj(ARM.Properties.CommonResource.cPhaseSectionPower,
                HorPosition - 67, VertPosition, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            // The remaining three captions continue down at 8 units per row. After them
            // VertPosition is the start minus 40.
            label = new TextObj(ARM.Properties.CommonResource.cPhaseSectionPowerActive,
                HorPosition, VertPosition -= 8, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            label = new TextObj(ARM.Properties.CommonResource.cReactivePower,
                HorPosition, VertPosition -= 8, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            label = new TextObj(ARM.Properties.CommonResource.cPhaseSectionPowerFull,
                HorPosition, VertPosition -= 8, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            label.FontSpec.Size = 18;
            label.FontSpec.Border.IsVisible = false;
            pane.GraphObjList.Add(label);

            // VertPosition has dropped by 40, so the frame's top is start + 15 and its 60-unit
            // height ends at start - 45. For start 88 that covers 103 down to 43, enclosing the
            // block beside phase A's color bar. It is added behind the curves so the text stays on
            // top.
            BoxObj box = new BoxObj(-100, VertPosition + 55, 200, 60);
            box.ZOrder = ZOrder.E_BehindCurves;
            pane.GraphObjList.Add(box);
        }

        /// <summary>
        /// Puts a caption 10 units above the given point, using TextObj's default coordinate frame
        /// and alignment with no border.
        /// </summary>
        public void AddVectorMark(GraphPane TmpPane, double x, double y, string inStr)
        {
            var addedLabel = new TextObj(inStr, x, y + 10);
            addedLabel.FontSpec.Border.IsVisible = false;
            addedLabel.FontSpec.Size = 14;
            TmpPane.GraphObjList.Add(addedLabel);
        }
        /// <summary>
        /// Puts the degree value on the radius-100 circle, clockwise from the top. For example, 30
        /// lands at (50, 86.6) and 90 at (100, 0).
        /// </summary>
        public void AddTip(GraphPane TmpPane, double Degree)
        {
            var tip = new TextObj(Degree.ToString(), 100 * Math.Sin((Degree * Math.PI / 180)), 100 * Math.Cos((Degree * Math.PI / 180)));
            tip.FontSpec.Border.IsVisible = false;
            tip.FontSpec.Size = 17;
            TmpPane.GraphObjList.Add(tip);
        }

        /// <summary>
        /// Starts from 0, so it returns 0 for no values or only negative ones. Callers check for a
        /// zero maximum before dividing by it.
        /// </summary>
        public double FindMax(params double[] values)
        {
            double dblMaxValue = 0;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] > dblMaxValue)
                    dblMaxValue = values[i];
            }

            return dblMaxValue; 
        }
        
    }
}
