/*
 * Redraws the whole OpenGL preview in one pass. It picks a palette and clear colour from a saved
 * setting, builds the camera from zoom, rotate and delta_M, and draws the origin marker, axes and
 * letter marks. Unless fit mode is on, it reads stock dimensions from Form3 text boxes, scales
 * them by 0.01 from program units to scene units, and outlines a box, cylinder or ball with
 * magenta extent labels. It then calls FANUCNCplot and updates the position and bounds labels; in
 * fit mode it builds the stock from MinV and MaxV instead. DXF overlays follow, and SwapBuffers
 * presents the finished frame last.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs once per redraw and draws everything in immediate-mode GL, between the clear near
        /// the top and the buffer swap at the end. Local corners, radius and TF are set in the
        /// manual stock block and read again when the labels are written. The fit block near the
        /// end assigns its own corners and radius before it uses them.
        /// </summary>
        public void Graphic_OpenTK_DXF()
        {
            // Shared counter for every circle loop. Each loop leaves it at 36, and the vertex
            // after each loop reuses that value to place the last point of the ring.
            int j;
            // Start (ddr) and end (er) angles in degrees for every circle drawn below. Both stay 0
            // throughout this method, so each ring starts at angle 0 and its last segment returns
            // to that same angle.
            float ddr = 0, er = 0;
            // Ordered stock bounds in scene units, copied from XYZmax and XYZmin after the swap
            // step. RmCB is the radius used for the cylinder and ball outlines and their labels;
            // it is derived differently in the manual path and in the fit path.
            float XmCBmax, XmCBmin, YmCBmax, YmCBmin, ZmCBmax, ZmCBmin, RmCB;
            // Set in the manual path to true when the X span is at least the Y span. It chooses
            // whether the cylinder and ball labels report X or Y as centre ± RmCB. The fit path
            // does not assign it, so there it keeps this initial true.
            bool TF = true;
            // XYZmin and XYZmax are the stock's corner points. On stock tab 1, XYZBoxmax holds the
            // box size and XYZBoxmin holds the box centre. On the last tab, XYZCylBallmax holds
            // the size, which is subtracted from the max corner.
            Form3.XYZp XYZmax, XYZmin, XYZBoxmax, XYZBoxmin, XYZCylBallmax;

            // Resets ToolNum, OffsetNum and OffsetDiameter to zero at the start of every redraw,
            // before the toolpath is plotted further down. Each pass therefore starts them from
            // zero instead of from what the last pass left behind.
            ToolNum = 0;
            OffsetNum = 0;
            OffsetDiameter = 0;

            // Reading the settings happens inside this try. If anything here throws, the method
            // returns at once: nothing is cleared or drawn and SwapBuffers is never reached for
            // this call.
            try
            {
                // Every branch assigns the same twelve colour fields, so all of them are set
                // whichever branch runs. Only the clear colour and the tones differ. Value 0 gives
                // a black background with full-intensity colours.
                if (Properties.Settings.Default.D_F2BackColor == 0)
                {
                    GL.ClearColor((System.Drawing.Color.Black));
                    G00LINE = Color.FromArgb(255, 069, 0);
                    G01LINE = Color.FromArgb(000, 255, 0);
                    Approach = Color.FromArgb(139, 069, 19);
                    RPoint = Color.FromArgb(000, 255, 000);
                    SpotWhite = Color.FromArgb(230, 230, 250);
                    DrillYellowL = Color.FromArgb(255, 255, 000);
                    DrillYellowD = Color.FromArgb(255, 215, 000);
                    TappPurple = Color.FromArgb(199, 021, 133);
                    TappRed = Color.FromArgb(255, 000, 000);
                    BolingBlue = Color.FromArgb(000, 000, 255);
                    G41G42YellowL = Color.FromArgb(205, 205, 0);
                    G41G42YellowD = Color.FromArgb(127, 127, 51);
                }
                else if (Properties.Settings.Default.D_F2BackColor == 1)
                {
                    // Value 1 uses the same colours as value 0 and changes only the clear colour,
                    // to dark blue.
                    GL.ClearColor(System.Drawing.Color.DarkBlue);
                    G00LINE = Color.FromArgb(255, 069, 0);
                    G01LINE = Color.FromArgb(000, 255, 0);
                    Approach = Color.FromArgb(139, 069, 19);
                    RPoint = Color.FromArgb(000, 255, 000);
                    SpotWhite = Color.FromArgb(230, 230, 250);
                    DrillYellowL = Color.FromArgb(255, 255, 000);
                    DrillYellowD = Color.FromArgb(255, 215, 000);
                    TappPurple = Color.FromArgb(199, 021, 133);
                    TappRed = Color.FromArgb(255, 000, 000);
                    BolingBlue = Color.FromArgb(000, 000, 255);
                    G41G42YellowL = Color.FromArgb(205, 205, 0);
                    G41G42YellowD = Color.FromArgb(127, 127, 51);
                }
                else if (Properties.Settings.Default.D_F2BackColor == 2)
                {
                    // Value 2 clears to dark gray. Most colours here have their weak channels
                    // raised, for example G00LINE's blue goes from 0 to 50 and TappPurple's red
                    // from 199 to 255.
                    GL.ClearColor((System.Drawing.Color.DarkGray));
                    G00LINE = Color.FromArgb(255, 069, 050);
                    G01LINE = Color.FromArgb(050, 255, 50);
                    Approach = Color.FromArgb(189, 069, 069);
                    RPoint = Color.FromArgb(50, 255, 50);
                    SpotWhite = Color.FromArgb(255, 230, 255);
                    DrillYellowL = Color.FromArgb(255, 255, 50);
                    DrillYellowD = Color.FromArgb(255, 215, 50);
                    TappPurple = Color.FromArgb(255, 21, 183);
                    TappRed = Color.FromArgb(255, 0, 50);
                    BolingBlue = Color.FromArgb(50, 0, 255);
                    G41G42YellowL = Color.FromArgb(255, 205, 50);
                    G41G42YellowD = Color.FromArgb(177, 127, 101);
                }
                else
                {
                    // Any other value, including negatives or values above 2, lands here: a white
                    // clear colour with darker line colours, such as G01LINE at green 105 instead
                    // of 255.
                    GL.ClearColor((System.Drawing.Color.White));
                    G00LINE = Color.FromArgb(210, 105, 30);
                    G01LINE = Color.FromArgb(000, 105, 0);
                    Approach = Color.FromArgb(119, 19, 19);
                    RPoint = Color.FromArgb(080, 115, 0);
                    SpotWhite = Color.FromArgb(35, 30, 35);
                    DrillYellowL = Color.FromArgb(185, 185, 0);
                    DrillYellowD = Color.FromArgb(185, 135, 0);
                    TappPurple = Color.FromArgb(185, 50, 33);
                    TappRed = Color.FromArgb(185, 50, 0);
                    BolingBlue = Color.FromArgb(080, 0, 105);
                    G41G42YellowL = Color.FromArgb(255, 140, 0);
                    G41G42YellowD = Color.FromArgb(77, 127, 101);
                }
            }
            catch
            {
                // Leaves before the clear, so a failed settings read draws nothing at all for this
                // call.
                return;
            }

            // Clears the colour buffer to the ClearColor chosen above. The palette block must
            // therefore run before this line for the new background to take effect on this frame.
            GL.Clear(ClearBufferMask.ColorBufferBit);

            // Places the eye on +Z at distance 10/zoom, looking at the origin with +Y up; zoom 2
            // puts it at z = 5. The origin sits 10/zoom in front of the eye, so keeping it inside
            // the 0.001 to 200 depth range set below needs zoom above 0.05.
            Matrix4 lookat = Matrix4.LookAt(Vector3.UnitZ * 10 / zoom, Vector3.Zero, Vector3.UnitY);
            // The model-view matrix is built as lookat × rotate × translate. Each vertex is
            // therefore first shifted by delta_M, then turned by rotate about the origin, then
            // viewed. Changing the order of these three calls would move the centre of rotation.
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref lookat);
            GL.MultMatrix(ref rotate);
            GL.Translate(delta_M);

            // Orthographic view, so zoom scales the picture through the volume's size, not through
            // eye distance. Half-height is 2/zoom and half-width is that times the control's
            // aspect ratio. With zoom 1 and aspect 1.5 the view spans x −3..3 and y −2..2; zoom 2
            // halves both spans, a 2× magnification.
            Matrix4 p_matrix = Matrix4.CreateOrthographicOffCenter(-2 / (zoom) * (glControl1.AspectRatio), 2 / (zoom) * (glControl1.AspectRatio), -2 / (zoom), 2 / (zoom), 0.001f, 200);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref p_matrix);

            // Marks the scene origin with a white 3-pixel point. It is drawn before the axes, so
            // the axis lines below all leave a gap around it.
            GL.PointSize(3f);
            GL.Begin(BeginMode.Points);
            GL.Color3(1.0d, 1.0d, 1.0d);
            GL.Vertex3(0, 0, 0);
            GL.End();

            // With F3CB_ORIGN checked, the origin gets arrows, letter marks and dim axis lines
            // with a wider gap. Without it, only the dim lines are drawn, with a narrow gap.
            if (form3.F3CB_ORIGN.Checked)
            {
                // Each arrow shaft runs from 0.02 to 0.2 along its axis. Four short lines then go
                // from the tip back to 0.17, offset by ±0.01 on the other two axes, forming a
                // four-fin head. X is blue, Y yellow and Z red.
                GL.LineWidth(1.5f);
                GL.Begin(BeginMode.Lines);
                // GL.Color3 sets the current colour, and that colour stays in force for every
                // later vertex until the next Color3 call. So each colour change here recolours
                // all the vertices that follow it.
                GL.Color3(0.0d, 0.0d, 1.0d);
                GL.Vertex3(0.02, 0, 0);
                GL.Vertex3(0.2, 0, 0);
                GL.Vertex3(0.2, 0, 0);
                GL.Vertex3(0.17, 0.01, -0.01);
                GL.Vertex3(0.2, 0, 0);
                GL.Vertex3(0.17, -0.01, 0.01);
                GL.Vertex3(0.2, 0, 0);
                GL.Vertex3(0.17, 0.01, 0.01);
                GL.Vertex3(0.2, 0, 0);
                GL.Vertex3(0.17, -0.01, -0.01);
                GL.Color3(1.0d, 1.0d, 0.0d);
                GL.Vertex3(0, 0.02, 0);
                GL.Vertex3(0, 0.2, 0);
                GL.Vertex3(0, 0.2, 0);
                GL.Vertex3(0.01, 0.17, 0.01);
                GL.Vertex3(0, 0.2, 0);
                GL.Vertex3(-0.01, 0.17, -0.01);
                GL.Vertex3(0, 0.2, 0);
                GL.Vertex3(0.01, 0.17, -0.01);
                GL.Vertex3(0, 0.2, 0);
                GL.Vertex3(-0.01, 0.17, 0.01);
                GL.Color3(1.0d, 0.0d, 0.0d);
                GL.Vertex3(0, 0, 0.02);
                GL.Vertex3(0, 0, 0.2);
                GL.Vertex3(0, 0, 0.2);
                GL.Vertex3(0.01, 0.01, 0.17);
                GL.Vertex3(0, 0, 0.2);
                GL.Vertex3(-0.01, -0.01, 0.17);
                GL.Vertex3(0, 0, 0.2);
                GL.Vertex3(0.01, -0.01, 0.17);
                GL.Vertex3(0, 0, 0.2);
                GL.Vertex3(-0.01, 0.01, 0.17);
                GL.End();

                // Thinner lines for the small axis letters drawn near each arrow tip. Each colour
                // block uses the same colour as its arrow: two crossing lines in blue, a stem with
                // two branches in yellow, and three joined strokes in red.
                GL.LineWidth(1f);
                GL.Begin(BeginMode.Lines);
                // iViewG17_19 chooses where the marks lie. With 17, the blue and yellow marks lie
                // in the z = 0 plane and the red mark in the y = 0 plane at x −0.06..−0.04.
                if(iViewG17_19 == 17)
                {
                    GL.Color3(0.0d, 0.0d, 1.0d);
                    GL.Vertex3(0.18, 0.065, 0);
                    GL.Vertex3(0.2, 0.03, 0);
                    GL.Vertex3(0.2, 0.065, 0);
                    GL.Vertex3(0.18, 0.03, 0);
                    GL.Color3(1.0d, 1.0d, 0.0d);
                    GL.Vertex3(-0.05, 0.165, 0);
                    GL.Vertex3(-0.05, 0.18, 0);
                    GL.Vertex3(-0.05, 0.18, 0);
                    GL.Vertex3(-0.06, 0.2, 0);
                    GL.Vertex3(-0.05, 0.18, 0);
                    GL.Vertex3(-0.04, 0.2, 0);
                    GL.Color3(1.0d, 0.0d, 0.0d);
                    GL.Vertex3(-0.06, 0, 0.165);
                    GL.Vertex3(-0.04, 0, 0.165);
                    GL.Vertex3(-0.04, 0, 0.165);
                    GL.Vertex3(-0.06, 0, 0.2);
                    GL.Vertex3(-0.06, 0, 0.2);
                    GL.Vertex3(-0.04, 0, 0.2);
                }
                else if (iViewG17_19 == 18)
                {
                    GL.Color3(0.0d, 0.0d, 1.0d);
                    GL.Vertex3(0.18, 0, 0.065);
                    GL.Vertex3(0.2, 0, 0.03);
                    GL.Vertex3(0.2, 0, 0.065);
                    GL.Vertex3(0.18, 0, 0.03);
                    GL.Color3(1.0d, 1.0d, 0.0d);
                    GL.Vertex3(0.05, 0.165, 0);
                    GL.Vertex3(0.05, 0.18, 0);
                    GL.Vertex3(0.05, 0.18, 0);
                    GL.Vertex3(0.06, 0.2, 0);
                    GL.Vertex3(0.05, 0.18, 0);
                    GL.Vertex3(0.04, 0.2, 0);
                    GL.Color3(1.0d, 0.0d, 0.0d);
                    GL.Vertex3(-0.04, 0, 0.165);
                    GL.Vertex3(-0.06, 0, 0.165);
                    GL.Vertex3(-0.06, 0, 0.165);
                    GL.Vertex3(-0.04, 0, 0.2);
                    GL.Vertex3(-0.04, 0, 0.2);
                    GL.Vertex3(-0.06, 0, 0.2);
                }
                else
                {
                    GL.Color3(0.0d, 0.0d, 1.0d);
                    GL.Vertex3(0.205, 0.04, 0);
                    GL.Vertex3(0.17, 0.06, 0);
                    GL.Vertex3(0.205, 0.06, 0);
                    GL.Vertex3(0.17, 0.04, 0);
                    GL.Color3(1.0d, 1.0d, 0.0d);
                    GL.Vertex3(0, 0.19, 0.025);
                    GL.Vertex3(0, 0.19, 0.04);
                    GL.Vertex3(0, 0.19, 0.04);
                    GL.Vertex3(0, 0.2, 0.06);
                    GL.Vertex3(0, 0.19, 0.04);
                    GL.Vertex3(0, 0.18, 0.06);
                    GL.Color3(1.0d, 0.0d, 0.0d);
                    GL.Vertex3(0, -0.06, 0.165);
                    GL.Vertex3(0, -0.04, 0.165);
                    GL.Vertex3(0, -0.06, 0.165);
                    GL.Vertex3(0, -0.04, 0.2);
                    GL.Vertex3(0, -0.06, 0.2);
                    GL.Vertex3(0, -0.04, 0.2);
                }
                GL.End();

                // Dim axis lines run out to ±100 in each direction. The positive side starts at
                // 0.25, past the arrow tips at 0.2 and the letter marks reaching 0.205, so the
                // lines never run over them.
                GL.LineWidth(0.5f);
                GL.Begin(BeginMode.Lines);
                GL.Color3(0.0d, 0.0d, 0.2);
                GL.Vertex3(-100, 0, 0);
                GL.Vertex3(-0.05, 0, 0);
                GL.Vertex3(0.25, 0, 0);
                GL.Vertex3(100, 0, 0);
                GL.Color3(0.2, 0.2, 0.0d);
                GL.Vertex3(0, -100, 0);
                GL.Vertex3(0, -0.05, 0);
                GL.Vertex3(0, 0.25, 0);
                GL.Vertex3(0, 100, 0);
                GL.Color3(0.2, 0.0d, 0.0d);
                GL.Vertex3(0, 0, -100);
                GL.Vertex3(0, 0, -0.05);
                GL.Vertex3(0, 0, 0.25);
                GL.Vertex3(0, 0, 100);
                GL.End();
            }
            else
            {
                // Without arrows the dim axes stop only ±0.05 from the origin, leaving just the
                // origin point clear. The colours match the arrowed case: dark blue for X, dark
                // yellow for Y, dark red for Z.
                GL.LineWidth(0.5f);
                GL.Begin(BeginMode.Lines);
                GL.Color3(0.0d, 0.0d, 0.2);
                GL.Vertex3(-100, 0, 0);
                GL.Vertex3(-0.05, 0, 0);
                GL.Vertex3(0.05, 0, 0);
                GL.Vertex3(100, 0, 0);
                GL.Color3(0.2, 0.2, 0.0d);
                GL.Vertex3(0, -100, 0);
                GL.Vertex3(0, -0.05, 0);
                GL.Vertex3(0, 0.05, 0);
                GL.Vertex3(0, 100, 0);
                GL.Color3(0.2, 0.0d, 0.0d);
                GL.Vertex3(0, 0, -100);
                GL.Vertex3(0, 0, -0.05);
                GL.Vertex3(0, 0, 0.05);
                GL.Vertex3(0, 0, 100);
                GL.End();
            }


            /*2019.07.30 修改TextBox有非數字時會當機，加入 try*/
            if (!form3.F3labelFit.Checked)
            {
                // Manual stock sizing runs only when fit mode is off. D_F3TabStock picks how the
                // text boxes are read. With 0, the N* boxes hold the min corner and the P* boxes
                // the max corner, in program units; "-50" becomes −0.5 in scene units.
                if (Properties.Settings.Default.D_F3TabStock == 0)
                {

                    // float.Parse reads with the current culture and throws on an empty box,
                    // letters, or a number it cannot hold. Each axis has its own try, so one bad
                    // box resets only that box, both its text and its value, and the other boxes
                    // keep what they held.
                    try
                    {
                        XYZmin.x = float.Parse(form3.F3_TB_NX.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_NX.Text = "-50";
                        XYZmin.x = -0.5f;
                    }

                    try
                    {
                        XYZmin.y = float.Parse(form3.F3_TB_NY.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_NY.Text = "-50";
                        XYZmin.y = -0.5f;
                    }

                    try
                    {
                        XYZmin.z = float.Parse(form3.F3_TB_NZ.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_NZ.Text = "-50";
                        XYZmin.z = -0.5f;
                    }

                    // The max defaults of 50 pair with the min defaults of −50, so fully reset
                    // boxes describe a 100-unit cube centred on the origin.
                    try
                    {
                        XYZmax.x = float.Parse(form3.F3_TB_PX.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_PX.Text = "50";
                        XYZmax.x = 0.5f;
                    }
                    try
                    {
                        XYZmax.y = float.Parse(form3.F3_TB_PY.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_PY.Text = "50";
                        XYZmax.y = 0.5f;
                    }
                    try
                    {
                        XYZmax.z = float.Parse(form3.F3_TB_PZ.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_PZ.Text = "50";
                        XYZmax.z = 0.5f;
                    }
                }
                else if (Properties.Settings.Default.D_F3TabStock == 1)
                {
                    // Tab 1 reads the box size from the S* boxes and its centre from the C* boxes.
                    // A size that fails to parse resets to 100, which is 1.0 in scene units.
                    try
                    {
                        XYZBoxmax.x = float.Parse(form3.F3_TB_SX.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_SX.Text = "100";
                        XYZBoxmax.x = 1;
                    }
                    try
                    {
                        XYZBoxmax.y = float.Parse(form3.F3_TB_SY.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_SY.Text = "100";
                        XYZBoxmax.y = 1;
                    }
                    try
                    {
                        XYZBoxmax.z = float.Parse(form3.F3_TB_SZ.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_SZ.Text = "100";
                        XYZBoxmax.z = 1;
                    }
                    // Despite its name, XYZBoxmin holds the box centre here; the real min corner
                    // is worked out below. A centre that fails to parse resets to 0.
                    try
                    {
                        XYZBoxmin.x = float.Parse(form3.F3_TB_CX.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_CX.Text = "0";
                        XYZBoxmin.x = 0;
                    }
                    try
                    {
                        XYZBoxmin.y = float.Parse(form3.F3_TB_CY.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_CY.Text = "0";
                        XYZBoxmin.y = 0;
                    }
                    try
                    {
                        XYZBoxmin.z = float.Parse(form3.F3_TB_CZ.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_CZ.Text = "0";
                        XYZBoxmin.z = 0;
                    }




                    // Corners are the centre ± half the size; the doubled plus is just a unary
                    // plus. Example: size 100 and centre 20 in X give max 0.5 + 0.2 = 0.7 and min
                    // 0.2 − 0.5 = −0.3, shown as −30..70. A negative size gives max below min,
                    // which the swap step below reorders.
                    XYZmax.x = XYZBoxmax.x * 0.5f + +XYZBoxmin.x;
                    XYZmax.y = XYZBoxmax.y * 0.5f + +XYZBoxmin.y;
                    XYZmax.z = XYZBoxmax.z * 0.5f + +XYZBoxmin.z;
                    XYZmin.x = XYZBoxmin.x - XYZBoxmax.x * 0.5f;
                    XYZmin.y = XYZBoxmin.y - XYZBoxmax.y * 0.5f;
                    XYZmin.z = XYZBoxmin.z - XYZBoxmax.z * 0.5f;
                }
                else
                {
                    // Any stock tab value other than 0 or 1 lands here. The S*2 boxes hold the
                    // size and the P*2 boxes the max corner, and the min corner is computed from
                    // them.
                    try
                    {
                        XYZCylBallmax.x = float.Parse(form3.F3_TB_SX2.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_SX2.Text = "100";
                        XYZCylBallmax.x = 1;
                    }
                    try
                    {
                        XYZCylBallmax.y = float.Parse(form3.F3_TB_SY2.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_SY2.Text = "100";
                        XYZCylBallmax.y = 1;
                    }
                    try
                    {
                        XYZCylBallmax.z = float.Parse(form3.F3_TB_SZ2.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_SZ2.Text = "100";
                        XYZCylBallmax.z = 1;
                    }
                    try
                    {
                        XYZmax.x = float.Parse(form3.F3_TB_PX2.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_PX2.Text = "50";
                        XYZmax.x = 0.5f;
                    }
                    try
                    {
                        XYZmax.y = float.Parse(form3.F3_TB_PY2.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_PY2.Text = "50";
                        XYZmax.y = 0.5f;
                    }
                    try
                    {
                        XYZmax.z = float.Parse(form3.F3_TB_PZ2.Text) * 0.01f;
                    }
                    catch
                    {
                        form3.F3_TB_PZ2.Text = "50";
                        XYZmax.z = 0.5f;
                    }

                    // The min corner is the max corner minus the size. With the defaults, max 50
                    // and size 100 give 0.5 − 1.0 = −0.5, so the stock spans −50..50 on each axis.
                    XYZmin.x = XYZmax.x - XYZCylBallmax.x;
                    XYZmin.y = XYZmax.y - XYZCylBallmax.y;
                    XYZmin.z = XYZmax.z - XYZCylBallmax.z;
                }

                float XMcbTemp;

                if (XYZmax.x < XYZmin.x)
                {
                    XMcbTemp = XYZmax.x;
                    XYZmax.x = XYZmin.x;
                    XYZmin.x = XMcbTemp;
                    form3.F3_TB_PX.Text = (XYZmax.x * 100).ToString();
                    form3.F3_TB_NX.Text = (XYZmin.x * 100).ToString();
                }
                if (XYZmax.y < XYZmin.y)
                {
                    XMcbTemp = XYZmax.y;
                    XYZmax.y = XYZmin.y;
                    XYZmin.y = XMcbTemp;
                    form3.F3_TB_PY.Text = (XYZmax.y * 100).ToString();
                    form3.F3_TB_NY.Text = (XYZmin.y * 100).ToString();
                }
                if (XYZmax.z < XYZmin.z)
                {
                    XMcbTemp = XYZmax.z;
                    XYZmax.z = XYZmin.z;
                    XYZmin.z = XMcbTemp;
                    form3.F3_TB_PZ.Text = (XYZmax.z * 100).ToString();
                    form3.F3_TB_NZ.Text = (XYZmin.z * 100).ToString();
                }



                // The radius is half the smaller of the X and Y spans, so a circle centred on the
                // footprint fits inside it. TF records that X was the larger or equal span.
                // Example: X span 1.0 and Y span 0.6 give RmCB 0.3 and TF true; equal spans also
                // give TF true.
                if (Math.Abs(XYZmax.x - XYZmin.x) >= Math.Abs(XYZmax.y - XYZmin.y))
                {
                    RmCB = Math.Abs(XYZmax.y - XYZmin.y) * 0.5f;
                    TF = true;
                }
                else
                {
                    RmCB = Math.Abs(XYZmax.x - XYZmin.x) * 0.5f;
                    TF = false;
                }
                XmCBmax = XYZmax.x;
                XmCBmin = XYZmin.x;
                YmCBmax = XYZmax.y;
                YmCBmin = XYZmin.y;
                ZmCBmax = XYZmax.z;
                ZmCBmin = XYZmin.z;
                // The three shape flags are tested in order Box, Cylinder, Ball, and the first one
                // that is true decides. If none is set, the magenta labels are cleared and no
                // outline is drawn.
                if (Properties.Settings.Default.D_F3RB_Box)
                {

                    // A 2.5-pixel point marks the stock centre, the midpoint of each pair of
                    // bounds.
                    GL.PointSize(2.5f);
                    GL.Begin(BeginMode.Points);
                    GL.Color3(0.9d, 0.5d, 0.9d);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                    GL.End();



                    // Twenty-four vertices make the box's twelve edges in pairs: four edges of the
                    // top face at Zmax, four vertical edges, then four edges of the bottom face at
                    // Zmin.
                    GL.LineWidth(1f);
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(1d, 0d, 0.8d);
                    GL.Vertex3(XmCBmax, YmCBmax, ZmCBmax);
                    GL.Vertex3(XmCBmin, YmCBmax, ZmCBmax);
                    GL.Vertex3(XmCBmin, YmCBmax, ZmCBmax);
                    GL.Vertex3(XmCBmin, YmCBmin, ZmCBmax);
                    GL.Vertex3(XmCBmin, YmCBmin, ZmCBmax);
                    GL.Vertex3(XmCBmax, YmCBmin, ZmCBmax);
                    GL.Vertex3(XmCBmax, YmCBmin, ZmCBmax);
                    GL.Vertex3(XmCBmax, YmCBmax, ZmCBmax);
                    GL.Vertex3(XmCBmax, YmCBmax, ZmCBmax);
                    GL.Vertex3(XmCBmax, YmCBmax, ZmCBmin);
                    GL.Vertex3(XmCBmin, YmCBmax, ZmCBmax);
                    GL.Vertex3(XmCBmin, YmCBmax, ZmCBmin);
                    GL.Vertex3(XmCBmin, YmCBmin, ZmCBmax);
                    GL.Vertex3(XmCBmin, YmCBmin, ZmCBmin);
                    GL.Vertex3(XmCBmax, YmCBmin, ZmCBmax);
                    GL.Vertex3(XmCBmax, YmCBmin, ZmCBmin);
                    GL.Vertex3(XmCBmax, YmCBmax, ZmCBmin);
                    GL.Vertex3(XmCBmin, YmCBmax, ZmCBmin);
                    GL.Vertex3(XmCBmin, YmCBmax, ZmCBmin);
                    GL.Vertex3(XmCBmin, YmCBmin, ZmCBmin);
                    GL.Vertex3(XmCBmin, YmCBmin, ZmCBmin);
                    GL.Vertex3(XmCBmax, YmCBmin, ZmCBmin);
                    GL.Vertex3(XmCBmax, YmCBmin, ZmCBmin);
                    GL.Vertex3(XmCBmax, YmCBmax, ZmCBmin);
                    GL.End();

                    // Marks where each stock bound falls on its axis line: (Xmax,0,0), (Xmin,0,0)
                    // and so on. Max marks use the full axis colour and min marks a darker shade.
                    // The marks are drawn at those values whether or not the stock spans the
                    // origin.
                    GL.PointSize(2.0f);
                    GL.Begin(BeginMode.Points);
                    GL.Color3(0d, 0d, 1d);
                    GL.Vertex3(XmCBmax, 0, 0);
                    GL.Color3(0d, 0d, 0.5d);
                    GL.Vertex3(XmCBmin, 0, 0);
                    GL.Color3(1d, 1d, 0d);
                    GL.Vertex3(0, YmCBmax, 0);
                    GL.Color3(0.5d, 0.5d, 0);
                    GL.Vertex3(0, YmCBmin, 0);
                    GL.Color3(1d, 0d, 0d);
                    GL.Vertex3(0, 0, ZmCBmax);
                    GL.Color3(0.5d, 0d, 0d);
                    GL.Vertex3(0, 0, ZmCBmin);
                    GL.End();

                    // The format is "0.0" followed by D_decimalPlaces '#' signs, so it always
                    // shows at least one decimal and at most D_decimalPlaces + 1. With 2, 12.3456
                    // prints "12.346" and 5 prints "5.0". Scene values are multiplied by 100 back
                    // to program units. new string throws if D_decimalPlaces is negative, and this
                    // line has no try around it.
                    F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XmCBmax * 100)
                        + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (YmCBmax) * 100)
                        + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", ZmCBmax * 100);
                    F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XmCBmin * 100)
                        + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (YmCBmin) * 100)
                        + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", ZmCBmin * 100);

                }
                else if (Properties.Settings.Default.D_F3RB_Cylinder)
                {
                    // The cylinder is drawn as a centre point, a 36-segment ring at Zmax, the same
                    // ring at Zmin, and four vertical lines joining the rings at ±RmCB along X and
                    // Y.
                    GL.PointSize(2.5f);
                    GL.Begin(BeginMode.Points);
                    GL.Color3(0.9d, 0.5d, 0.9d);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                    GL.End();

                    GL.LineWidth(1f);
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(1d, 0d, 0.8d);
                    // Each ring steps 2π/36, that is 10°, clockwise from ddr. This first segment
                    // runs from ddr to ddr − 10°. With RmCB 0.3 and centre (0,0), it goes from
                    // (0.3, 0) to about (0.295, −0.052).
                    GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(ddr * 3.141592654f / 180)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    // For j from 1 to 35, each pass adds the segment from −10j° to −10(j+1)°,
                    // ending at −360°. Together with the first segment, that closes the ring.
                    for (j = 1; j < 36; j++)
                    {
                        GL.Vertex3(RmCB * 1f * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    }
                    // j is 36 after the loop, so this vertex is at −360°, the same point as angle
                    // 0. With er = 0 the final segment begins and ends at the ring's start point.
                    GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    GL.Vertex3((RmCB * Math.Cos(er * 3.141592654f / 180f)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(er * 3.141592654f / 180f)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    // Repeats the same ring at the bottom height ZmCBmin, with the same angles and
                    // centre as the top ring.
                    GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(ddr * 3.141592654f / 180f)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (YmCBmax + YmCBmin), (ZmCBmin));
                    for (j = 1; j < 36; j++)
                    {
                        GL.Vertex3(RmCB * 1f * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    }
                    GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    GL.Vertex3((RmCB * Math.Cos(er * 3.141592654f / 180f)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(er * 3.141592654f / 180f)) + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    // Four vertical lines at centre ± RmCB along X and along Y join the top and
                    // bottom rings so the cylinder's sides show.
                    GL.Vertex3(RmCB * 1f + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    GL.Vertex3(RmCB * 1f + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    GL.Vertex3(RmCB * -1f + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    GL.Vertex3(RmCB * -1f + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * 1f + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * 1f + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * -1f + 0.5f * (YmCBmax + YmCBmin), ZmCBmax);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * -1f + 0.5f * (YmCBmax + YmCBmin), ZmCBmin);
                    GL.End();

                    // Axis crossing marks on the vertical side. Let cx and cy be the centre
                    // coordinates. X-axis marks go at cx ± √(R² − cy²), and only when |cy| ≤ R,
                    // which keeps the root non-negative. Example: R 0.5 and cy 0.3 give cx ± 0.4.
                    GL.PointSize(2.0f);
                    GL.Begin(BeginMode.Points);
                    if (Math.Abs(0.5f * (YmCBmax + YmCBmin)) - Math.Sqrt(RmCB * RmCB) <= 0)
                    {
                        GL.Color3(0d, 0d, 1d);
                        GL.Vertex3(0.5f * (XmCBmax + XmCBmin) + Math.Sqrt(RmCB * RmCB - 0.5f * (YmCBmax + YmCBmin) * 0.5f * (YmCBmax + YmCBmin)), 0, 0);
                        GL.Color3(0d, 0d, 0.5d);
                        GL.Vertex3(0.5f * (XmCBmax + XmCBmin) - Math.Sqrt(RmCB * RmCB - 0.5f * (YmCBmax + YmCBmin) * 0.5f * (YmCBmax + YmCBmin)), 0, 0);
                    }
                    // Same test with X and Y swapped: Y-axis marks at cy ± √(R² − cx²), drawn
                    // only when |cx| ≤ R.
                    if (Math.Abs(0.5f * (XmCBmax + XmCBmin)) - Math.Sqrt(RmCB * RmCB) <= 0)
                    {
                        GL.Color3(1d, 1d, 0d);
                        GL.Vertex3(0, 0.5f * (YmCBmax + YmCBmin) + Math.Sqrt(RmCB * RmCB - 0.5f * (XmCBmax + XmCBmin) * 0.5f * (XmCBmax + XmCBmin)), 0);
                        GL.Color3(0.5d, 0.5d, 0d);
                        GL.Vertex3(0, 0.5f * (YmCBmax + YmCBmin) - Math.Sqrt(RmCB * RmCB - 0.5f * (XmCBmax + XmCBmin) * 0.5f * (XmCBmax + XmCBmin)), 0);
                    }
                    // Z marks sit at the cylinder's own top and bottom heights. They are drawn
                    // only when |cx| ≤ √(R² − cy²); a NaN root when R² < cy² skips them.
                    if (Math.Abs(0.5f * (XmCBmax + XmCBmin)) - Math.Sqrt(RmCB * RmCB - (YmCBmax + YmCBmin) * (YmCBmax + YmCBmin) * 0.5f * 0.5f) <= 0)
                    {
                        GL.Color3(1d, 0d, 0d);
                        GL.Vertex3(0, 0, ZmCBmax);
                        GL.Color3(0.5d, 0d, 0.0d);
                        GL.Vertex3(0, 0, ZmCBmin);
                    }
                    GL.End();
                    // When TF is true, X is reported as cx ± RmCB and Y as the stock's Y bounds;
                    // otherwise Y is cy ± RmCB and X uses the bounds. Example: X −0.5..0.5, Y
                    // −0.3..0.3 and R 0.3 give "Max X30.0 Y30.0" and "Min Y-30.0".
                    if (TF)
                    {
                        F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XmCBmax + XmCBmin) + RmCB) * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (YmCBmax) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", ZmCBmax * 100);
                        F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XmCBmax + XmCBmin) - RmCB) * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (YmCBmin) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", ZmCBmin * 100);
                    }
                    else
                    {
                        F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XmCBmax * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (YmCBmax + YmCBmin) + RmCB) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", ZmCBmax * 100);
                        F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XmCBmin * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (YmCBmax + YmCBmin) - RmCB) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", ZmCBmin * 100);
                    }
                }
                else if (Properties.Settings.Default.D_F3RB_Ball)
                {
                    // The ball is drawn as three rings of radius RmCB around the centre: one in
                    // the horizontal plane through the centre, one in the plane x = cx, and one in
                    // the plane y = cy.
                    GL.PointSize(2.5f);
                    GL.Begin(BeginMode.Points);
                    GL.Color3(0.9d, 0.5d, 0.9d);
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                    GL.End();

                    GL.LineWidth(1f);
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(1d, 0d, 0.8d);
                    // The horizontal ring runs at height cz, the midpoint of the Z bounds, with
                    // the same 10° clockwise stepping as the cylinder rings.
                    GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(ddr * 3.141592654f / 180)) + 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                    GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XmCBmax + XmCBmin), (RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                    for (j = 1; j < 36; j++)
                    {
                        GL.Vertex3(RmCB * 1 * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));

                    }
                    GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));
                    GL.Vertex3(RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(er * 3.141592654f / 180) + 0.5f * (YmCBmax + YmCBmin), 0.5f * (ZmCBmax + ZmCBmin));

                    // In the x = cx ring, y uses sine and z uses cosine, so at angle 0 the ring
                    // starts at (cx, cy, cz + R), the top of the ball.
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180) + 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Cos(ddr * 3.141592654f / 180) + 0.5f * (ZmCBmax + ZmCBmin));
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (ZmCBmax + ZmCBmin));
                    for (j = 1; j < 36; j++)
                    {
                        GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j))+ 0.5f * (ZmCBmax + ZmCBmin));
                        GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1))+ 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1))+ 0.5f * (ZmCBmax + ZmCBmin));
                    }
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (ZmCBmax + ZmCBmin));
                    GL.Vertex3(0.5f * (XmCBmax + XmCBmin), RmCB * Math.Sin(er * 3.141592654f / 180f) + 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (ZmCBmax + ZmCBmin));

                    // In the y = cy ring, x uses cosine and z uses sine, so at angle 0 it starts
                    // at (cx + R, cy, cz). Its last two vertices close the ring as the others do.
                    GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180) + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180) + 0.5f * (ZmCBmax + ZmCBmin));
                    GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (ZmCBmax + ZmCBmin));
                    for (j = 1; j < 36; j++)
                    {
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (ZmCBmax + ZmCBmin));
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (ZmCBmax + ZmCBmin));
                    }
                    GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (ZmCBmax + ZmCBmin));
                    GL.Vertex3(RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XmCBmax + XmCBmin), 0.5f * (YmCBmax + YmCBmin), RmCB * Math.Sin(er * 3.141592654f / 180f) + 0.5f * (ZmCBmax + ZmCBmin));

                    GL.End();

                    GL.PointSize(2.0f);
                    GL.Begin(BeginMode.Points);
                    // The X and Y crossing marks are where the axes meet the sphere: cx ± √(R² −
                    // cz² − cy²), only when |cy| ≤ √(R² − cz²), and the same with X and Y swapped.
                    if (Math.Abs(0.5f * (YmCBmax + YmCBmin)) - Math.Sqrt(RmCB * RmCB - (ZmCBmax + ZmCBmin) * (ZmCBmax + ZmCBmin) * 0.5f * 0.5f) <= 0)
                    {
                        GL.Color3(0d, 0d, 1d);
                        GL.Vertex3(0.5f * (XmCBmax + XmCBmin) + Math.Sqrt(RmCB * RmCB - (ZmCBmax + ZmCBmin) * (ZmCBmax + ZmCBmin) * 0.5f * 0.5f - 0.5f * (YmCBmax + YmCBmin) * 0.5f * (YmCBmax + YmCBmin)), 0, 0);
                        GL.Color3(0d, 0d, 0.5d);
                        GL.Vertex3(0.5f * (XmCBmax + XmCBmin) - Math.Sqrt(RmCB * RmCB - (ZmCBmax + ZmCBmin) * (ZmCBmax + ZmCBmin) * 0.5f * 0.5f - 0.5f * (YmCBmax + YmCBmin) * 0.5f * (YmCBmax + YmCBmin)), 0, 0);
                    }
                    if (Math.Abs(0.5f * (XmCBmax + XmCBmin)) - Math.Sqrt(RmCB * RmCB - (ZmCBmax + ZmCBmin) * (ZmCBmax + ZmCBmin) * 0.5f * 0.5f) <= 0)
                    {
                        GL.Color3(1d, 1d, 0d);
                        GL.Vertex3(0, 0.5f * (YmCBmax + YmCBmin) + Math.Sqrt(RmCB * RmCB - (ZmCBmax + ZmCBmin) * (ZmCBmax + ZmCBmin) * 0.5f * 0.5f - 0.5f * (XmCBmax + XmCBmin) * 0.5f * (XmCBmax + XmCBmin)), 0);
                        GL.Color3(0.5d, 0.5d, 0d);
                        GL.Vertex3(0, 0.5f * (YmCBmax + YmCBmin) - Math.Sqrt(RmCB * RmCB - (ZmCBmax + ZmCBmin) * (ZmCBmax + ZmCBmin) * 0.5f * 0.5f - 0.5f * (XmCBmax + XmCBmin) * 0.5f * (XmCBmax + XmCBmin)), 0);
                    }
                    // Unlike the cylinder's fixed heights, the ball's Z marks go at cz ± √(R² −
                    // cy² − cx²). The guard |cx| ≤ √(R² − cy²) keeps the inner root non-negative.
                    if (Math.Abs(0.5f * (XmCBmax + XmCBmin)) - (Math.Sqrt(RmCB * RmCB - (YmCBmax + YmCBmin) * (YmCBmax + YmCBmin) * 0.5f * 0.5f)) <= 0)
                    {
                        GL.Color3(1d, 0d, 0d);
                        GL.Vertex3(0, 0, 0.5f * (ZmCBmax + ZmCBmin) + Math.Sqrt(RmCB * RmCB - (YmCBmax + YmCBmin) * (YmCBmax + YmCBmin) * 0.5f * 0.5f - 0.5f * (XmCBmax + XmCBmin) * 0.5f * (XmCBmax + XmCBmin)));

                        GL.Color3(0.5d, 0d, 0.0d);
                        GL.Vertex3(0, 0, 0.5f * (ZmCBmax + ZmCBmin) - Math.Sqrt(RmCB * RmCB - (YmCBmax + YmCBmin) * (YmCBmax + YmCBmin) * 0.5f * 0.5f - 0.5f * (XmCBmax + XmCBmin) * 0.5f * (XmCBmax + XmCBmin)));
                    }
                    GL.End();
                    // The X and Y labels follow TF as for the cylinder. Z is cz ± RmCB, the ball's
                    // top and bottom: Z −0.5..0.5 with R 0.3 prints "Z30.0" and "Z-30.0".
                    if (TF)
                    {
                        F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XmCBmax + XmCBmin) + RmCB) * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (YmCBmax) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (ZmCBmax + ZmCBmin) + RmCB) * 100);
                        F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XmCBmax + XmCBmin) - RmCB) * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (YmCBmin) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (ZmCBmax + ZmCBmin) - RmCB) * 100);
                    }
                    else
                    {
                        F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XmCBmax * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (YmCBmax + YmCBmin) + RmCB) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (ZmCBmax + ZmCBmin) + RmCB) * 100);
                        F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XmCBmin * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (YmCBmax + YmCBmin) - RmCB) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (ZmCBmax + ZmCBmin) - RmCB) * 100);
                    }



                }
                else
                {
                    // No shape flag is set, so both magenta extent labels are emptied and only the
                    // stock calculations above take effect.
                    F2labelMagentaXYZmax.Text = "";
                    F2labelMagentaXYZmin.Text = "";
                }
            }

            // Any exception from FANUCNCplot is swallowed. Whatever it drew before failing stays
            // in the frame, and the labels, DXF overlays and buffer swap below still run.
            try
            {
                FANUCNCplot();
            }
            catch
            {
            }

            // Position labels are read from PtPnow after the plot call. X and Y use the
            // decimal-place format. Z is shown as PASS with its sign flipped and default number
            // formatting, so z −3 prints "PASS 3".
            F2labelX.Text = string.Format("X {0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", PtPnow.x);
            F2labelY.Text = string.Format("Y {0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", PtPnow.y);
            F2labelZ.Text = string.Format("PASS {0}", -1 * PtPnow.z);
            // The spindle label changes only for a nonzero SPower. When SPower is 0, labelSPower
            // keeps whatever text it last showed.
            if (SPower != 0) labelSPower.Text = string.Format("S {0}", SPower);
            // When F3CB_MaxMin is checked, the bounds label is built from MinV and MaxV, with
            // depth shown as PASS −MinV.z. Fit mode sits inside this block, so with fit on and
            // this box unchecked no stock outline is drawn and the magenta labels keep their last
            // text.
            if (form3.F3CB_MaxMin.Checked)
            {
                F2labelXYZ.Text = string.Format("Min: X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "} ", MinV.x)
                    + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "} ", MinV.y)
                    + string.Format("～ Max: X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "} ", MaxV.x)
                    + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "} ", MaxV.y)
                    + string.Format(" : PASS {0}", -1 * MinV.z);
                if (form3.F3labelFit.Checked)
                {


                    // If the assignment or the text update throws, the corner falls back to 0.5 in
                    // scene units. No ordering swap is done in this path, so the outline depends
                    // on MinV not exceeding MaxV on any axis.
                    try
                    {
                        XYZmin.x = MinV.x * 0.01f;
                        form3.F3_TB_NX.Text = MinV.x.ToString();

                    }
                    catch
                    {
                        XYZmin.x = 0.5f;
                    }

                    try
                    {
                        XYZmin.y = MinV.y * 0.01f;
                        form3.F3_TB_NY.Text = MinV.y.ToString();
                    }
                    catch
                    {
                        XYZmin.y = 0.5f;
                    }

                    try
                    {
                        XYZmin.z = MinV.z * 0.01f;
                        form3.F3_TB_NZ.Text = MinV.z.ToString();
                    }
                    catch
                    {
                        XYZmin.z = 0.5f;
                    }

                    try
                    {
                        XYZmax.x = MaxV.x * 0.01f;
                        form3.F3_TB_PX.Text = MaxV.x.ToString();
                    }
                    catch
                    {
                        XYZmax.x = 0.5f;
                    }
                    try
                    {
                        XYZmax.y = MaxV.y * 0.01f;
                        form3.F3_TB_PY.Text = MaxV.y.ToString();
                    }
                    catch
                    {
                        XYZmax.y = 0.5f;
                    }
                    try
                    {
                        XYZmax.z = MaxV.z * 0.01f;
                        form3.F3_TB_PZ.Text = MaxV.z.ToString();
                    }
                    catch
                    {
                        XYZmax.z = 0.5f;
                    }


                    // Here the radius is half the larger span, the opposite of the manual path;
                    // equal spans take Y. Example: X span 1.0 and Y span 0.6 give RmCB 0.5. TF is
                    // true when Y is the larger or equal span, so the labels give the shorter axis
                    // as centre ± RmCB, where the ring runs past the program's bounds.
                    TF = Math.Abs(XYZmax.x - XYZmin.x) <= Math.Abs(XYZmax.y - XYZmin.y);
                    if (Math.Abs(XYZmax.x - XYZmin.x) <= Math.Abs(XYZmax.y - XYZmin.y))
                        RmCB = Math.Abs(XYZmax.y - XYZmin.y) * 0.5f;
                    else
                        RmCB = Math.Abs(XYZmax.x - XYZmin.x) * 0.5f;

                    // Fit-mode shapes draw directly from XYZmax and XYZmin. The XmCB* copies are
                    // assigned only in the manual path and are not read here.
                    if (Properties.Settings.Default.D_F3RB_Box)
                    {

                        // The centre mark is the midpoint of the program's bounds, so it tracks
                        // the toolpath rather than any values typed into the boxes.
                        GL.PointSize(2.5f);
                        GL.Begin(BeginMode.Points);
                        GL.Color3(0.9d, 0.5d, 0.9d);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                        GL.End();



                        // Same twelve-edge layout as the manual box: top face at XYZmax.z, four
                        // vertical edges, then the bottom face at XYZmin.z.
                        GL.LineWidth(1f);
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(1d, 0d, 0.8d);

                        GL.Vertex3(XYZmax.x, XYZmax.y, XYZmax.z);
                        GL.Vertex3(XYZmin.x, XYZmax.y, XYZmax.z);
                        GL.Vertex3(XYZmin.x, XYZmax.y, XYZmax.z);
                        GL.Vertex3(XYZmin.x, XYZmin.y, XYZmax.z);
                        GL.Vertex3(XYZmin.x, XYZmin.y, XYZmax.z);
                        GL.Vertex3(XYZmax.x, XYZmin.y, XYZmax.z);
                        GL.Vertex3(XYZmax.x, XYZmin.y, XYZmax.z);
                        GL.Vertex3(XYZmax.x, XYZmax.y, XYZmax.z);
                        GL.Vertex3(XYZmax.x, XYZmax.y, XYZmax.z);
                        GL.Vertex3(XYZmax.x, XYZmax.y, XYZmin.z);
                        GL.Vertex3(XYZmin.x, XYZmax.y, XYZmax.z);
                        GL.Vertex3(XYZmin.x, XYZmax.y, XYZmin.z);
                        GL.Vertex3(XYZmin.x, XYZmin.y, XYZmax.z);
                        GL.Vertex3(XYZmin.x, XYZmin.y, XYZmin.z);
                        GL.Vertex3(XYZmax.x, XYZmin.y, XYZmax.z);
                        GL.Vertex3(XYZmax.x, XYZmin.y, XYZmin.z);
                        GL.Vertex3(XYZmax.x, XYZmax.y, XYZmin.z);
                        GL.Vertex3(XYZmin.x, XYZmax.y, XYZmin.z);
                        GL.Vertex3(XYZmin.x, XYZmax.y, XYZmin.z);
                        GL.Vertex3(XYZmin.x, XYZmin.y, XYZmin.z);
                        GL.Vertex3(XYZmin.x, XYZmin.y, XYZmin.z);
                        GL.Vertex3(XYZmax.x, XYZmin.y, XYZmin.z);
                        GL.Vertex3(XYZmax.x, XYZmin.y, XYZmin.z);
                        GL.Vertex3(XYZmax.x, XYZmax.y, XYZmin.z);

                        GL.End();

                        // Axis marks at the program's bounds. For example, MinV.x −20 puts the
                        // dark blue X mark at −0.2 on the X axis.
                        GL.PointSize(2.0f);
                        GL.Begin(BeginMode.Points);
                        GL.Color3(0d, 0d, 1d);
                        GL.Vertex3(XYZmax.x, 0, 0);
                        GL.Color3(0d, 0d, 0.5d);
                        GL.Vertex3(XYZmin.x, 0, 0);
                        GL.Color3(1d, 1d, 0d);
                        GL.Vertex3(0, XYZmax.y, 0);
                        GL.Color3(0.5d, 0.5d, 0);
                        GL.Vertex3(0, XYZmin.y, 0);
                        GL.Color3(1d, 0d, 0d);
                        GL.Vertex3(0, 0, XYZmax.z);
                        GL.Color3(0.5d, 0d, 0d);
                        GL.Vertex3(0, 0, XYZmin.z);
                        GL.End();

                        // Multiplying back by 100 undoes the 0.01 scaling. Any float round-trip
                        // error, such as 12.299999, disappears in the chosen decimal format and
                        // prints as 12.3.
                        F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmax.x * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (XYZmax.y) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmax.z * 100);
                        F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmin.x * 100)
                            + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (XYZmin.y) * 100)
                            + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmin.z * 100);

                    }
                    else if (Properties.Settings.Default.D_F3RB_Cylinder)
                    {
                        // Because RmCB is half the longer span here, each ring reaches the longer
                        // side's bounds and runs past the shorter side. With X −0.5..0.5 and Y
                        // −0.3..0.3, R is 0.5, so the ring reaches y ±0.5.
                        GL.PointSize(2.5f);
                        GL.Begin(BeginMode.Points);
                        GL.Color3(0.9d, 0.5d, 0.9d);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                        GL.End();

                        GL.LineWidth(1f);
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(1d, 0d, 0.8d);
                        // The top ring of the fit cylinder sits at XYZmax.z, the program's highest
                        // Z.
                        GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180)) + 0.5f * (XYZmax.x + XYZmin.x), (RmCB * Math.Sin(ddr * 3.141592654f / 180)) + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XYZmax.x + XYZmin.x), (RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        for (j = 1; j < 36; j++)
                        {
                            GL.Vertex3(RmCB * 1f * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                            GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);

                        }
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        GL.Vertex3(RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(er * 3.141592654f / 180) + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);


                        // The bottom ring sits at XYZmin.z. The four vertical lines that follow
                        // join it to the top ring at centre ± RmCB along X and Y.
                        GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180)) + 0.5f * (XYZmax.x + XYZmin.x), (RmCB * Math.Sin(ddr * 3.141592654f / 180)) + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XYZmax.x + XYZmin.x), (RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        for (j = 1; j < 36; j++)
                        {
                            GL.Vertex3(RmCB * 1f * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                            GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);

                        }
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        GL.Vertex3(RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(er * 3.141592654f / 180f) + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        // Vertical side lines at centre ± RmCB along X and Y, running from
                        // XYZmax.z down to XYZmin.z.
                        GL.Vertex3(RmCB * 1f + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        GL.Vertex3(RmCB * 1f + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        GL.Vertex3(RmCB * -1f + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        GL.Vertex3(RmCB * -1f + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * 1f + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * 1f + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * -1f + 0.5f * (XYZmax.y + XYZmin.y), XYZmax.z);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * -1f + 0.5f * (XYZmax.y + XYZmin.y), XYZmin.z);
                        GL.End();

                        GL.PointSize(2.0f);
                        GL.Begin(BeginMode.Points);
                        // X-axis crossing marks at cx ± √(R² − cy²), computed from the fit bounds,
                        // skipped when the guard fails.
                        if (Math.Abs(0.5f * (XYZmax.y + XYZmin.y)) - Math.Sqrt(RmCB * RmCB) <= 0)
                        {
                            GL.Color3(0d, 0d, 1d);
                            GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x) + Math.Sqrt(RmCB * RmCB - 0.5f * (XYZmax.y + XYZmin.y) * 0.5f * (XYZmax.y + XYZmin.y)), 0, 0);
                            GL.Color3(0d, 0d, 0.5d);
                            GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x) - Math.Sqrt(RmCB * RmCB - 0.5f * (XYZmax.y + XYZmin.y) * 0.5f * (XYZmax.y + XYZmin.y)), 0, 0);
                        }

                        // Y-axis crossing marks for the fit cylinder, with the guard based on |cx|
                        // instead of |cy|.
                        if (Math.Abs(0.5f * (XYZmax.x + XYZmin.x)) - Math.Sqrt(RmCB * RmCB) <= 0)
                        {
                            GL.Color3(1d, 1d, 0d);
                            GL.Vertex3(0, 0.5f * (XYZmax.y + XYZmin.y) + Math.Sqrt(RmCB * RmCB - 0.5f * (XYZmax.x + XYZmin.x) * 0.5f * (XYZmax.x + XYZmin.x)), 0);
                            GL.Color3(0.5d, 0.5d, 0d);
                            GL.Vertex3(0, 0.5f * (XYZmax.y + XYZmin.y) - Math.Sqrt(RmCB * RmCB - 0.5f * (XYZmax.x + XYZmin.x) * 0.5f * (XYZmax.x + XYZmin.x)), 0);
                        }

                        // Z marks at the program's Z bounds, drawn only when |cx| ≤ √(R² − cy²).
                        if (Math.Abs(0.5f * (XYZmax.x + XYZmin.x)) - Math.Sqrt(RmCB * RmCB - (XYZmax.y + XYZmin.y) * (XYZmax.y + XYZmin.y) * 0.5f * 0.5f) <= 0)
                        {
                            GL.Color3(1d, 0d, 0d);
                            GL.Vertex3(0, 0, XYZmax.z);
                            GL.Color3(0.5d, 0d, 0d);
                            GL.Vertex3(0, 0, XYZmin.z);
                        }

                        GL.End();
                        // TF is false in the example above, so X and Z use the program's bounds
                        // and Y is reported as cy ± RmCB (±50).
                        if (TF)
                        {
                            F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.x + XYZmin.x) + RmCB) * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (XYZmax.y) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmax.z * 100);
                            F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.x + XYZmin.x) - RmCB) * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (XYZmin.y) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmin.z * 100);
                        }
                        else
                        {
                            F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmax.x * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.y + XYZmin.y) + RmCB) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmax.z * 100);
                            F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmin.x * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.y + XYZmin.y) - RmCB) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmin.z * 100);
                        }
                    }
                    else if (Properties.Settings.Default.D_F3RB_Ball)
                    {
                        // Fit-mode ball: the same three rings as the manual ball, centred on the
                        // midpoint of the program's bounds, with RmCB taken from the longer span.
                        GL.PointSize(2.5f);
                        GL.Begin(BeginMode.Points);
                        GL.Color3(0.9d, 0.5d, 0.9d);
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                        GL.End();

                        GL.LineWidth(1f);
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(1d, 0d, 0.8d);
                        // Horizontal ring at the midpoint of the program's Z bounds, stepped
                        // clockwise in 10° segments from ddr.
                        GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180)) + 0.5f * (XYZmax.x + XYZmin.x), (RmCB * Math.Sin(ddr * 3.141592654f / 180)) + 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                        GL.Vertex3((RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XYZmax.x + XYZmin.x), (RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f)) + 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                        for (j = 1; j < 36; j++)
                        {
                            GL.Vertex3(RmCB * 1 * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                            GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));

                        }
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));
                        GL.Vertex3(RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(er * 3.141592654f / 180) + 0.5f * (XYZmax.y + XYZmin.y), 0.5f * (XYZmax.z + XYZmin.z));

                        // Ring in the plane x = cx, starting at the point R above the centre, at
                        // (cx, cy, cz + R).
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180) + 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Cos(ddr * 3.141592654f / 180) + 0.5f * (XYZmax.z + XYZmin.z));
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (XYZmax.z + XYZmin.z));
                        for (j = 1; j < 36; j++)
                        {
                            GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j)) + 0.5f * (XYZmax.z + XYZmin.z));
                            GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.z + XYZmin.z));
                        }
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.z + XYZmin.z));
                        GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x), RmCB * Math.Sin(er * 3.141592654f / 180f) + 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XYZmax.z + XYZmin.z));

                        // Ring in the plane y = cy, starting at (cx + R, cy, cz) and closing back
                        // there through the two vertices after the loop.
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180) + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Sin(ddr * 3.141592654f / 180) + 0.5f * (XYZmax.z + XYZmin.z));
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 10 * 6.283185307f / 360f) + 0.5f * (XYZmax.z + XYZmin.z));
                        for (j = 1; j < 36; j++)
                        {
                            GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.z + XYZmin.z));
                            GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * (j + 1)) + 0.5f * (XYZmax.z + XYZmin.z));
                        }
                        GL.Vertex3(RmCB * Math.Cos(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Sin(ddr * 3.141592654f / 180f - 6.283185307f / 36f * j) + 0.5f * (XYZmax.z + XYZmin.z));
                        GL.Vertex3(RmCB * Math.Cos(er * 3.141592654f / 180f) + 0.5f * (XYZmax.x + XYZmin.x), 0.5f * (XYZmax.y + XYZmin.y), RmCB * Math.Sin(er * 3.141592654f / 180f) + 0.5f * (XYZmax.z + XYZmin.z));

                        GL.End();

                        GL.PointSize(2.0f);
                        GL.Begin(BeginMode.Points);
                        // X-axis marks on the ball's surface, computed from the program's bounds
                        // with the same guard as before.
                        if (Math.Abs(0.5f * (XYZmax.y + XYZmin.y)) - Math.Sqrt(RmCB * RmCB - (XYZmax.z + XYZmin.z) * (XYZmax.z + XYZmin.z) * 0.5f * 0.5f) <= 0)
                        {
                            GL.Color3(0d, 0d, 1d);
                            GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x) + Math.Sqrt(RmCB * RmCB - (XYZmax.z + XYZmin.z) * (XYZmax.z + XYZmin.z) * 0.5f * 0.5f - 0.5f * (XYZmax.y + XYZmin.y) * 0.5f * (XYZmax.y + XYZmin.y)), 0, 0);
                            GL.Color3(0d, 0d, 0.5d);
                            GL.Vertex3(0.5f * (XYZmax.x + XYZmin.x) - Math.Sqrt(RmCB * RmCB - (XYZmax.z + XYZmin.z) * (XYZmax.z + XYZmin.z) * 0.5f * 0.5f - 0.5f * (XYZmax.y + XYZmin.y) * 0.5f * (XYZmax.y + XYZmin.y)), 0, 0);
                        }

                        if (Math.Abs(0.5f * (XYZmax.x + XYZmin.x)) - Math.Sqrt(RmCB * RmCB - (XYZmax.z + XYZmin.z) * (XYZmax.z + XYZmin.z) * 0.5f * 0.5f) <= 0)
                        {
                            GL.Color3(1d, 1d, 0d);
                            GL.Vertex3(0, 0.5f * (XYZmax.y + XYZmin.y) + Math.Sqrt(RmCB * RmCB - (XYZmax.z + XYZmin.z) * (XYZmax.z + XYZmin.z) * 0.5f * 0.5f - 0.5f * (XYZmax.x + XYZmin.x) * 0.5f * (XYZmax.x + XYZmin.x)), 0);
                            GL.Color3(0.5d, 0.5d, 0d);
                            GL.Vertex3(0, 0.5f * (XYZmax.y + XYZmin.y) - Math.Sqrt(RmCB * RmCB - (XYZmax.z + XYZmin.z) * (XYZmax.z + XYZmin.z) * 0.5f * 0.5f - 0.5f * (XYZmax.x + XYZmin.x) * 0.5f * (XYZmax.x + XYZmin.x)), 0);
                        }

                        // Z-axis marks at cz ± √(R² − cy² − cx²), drawn only when |cx| ≤ √(R² −
                        // cy²).
                        if (Math.Abs(0.5f * (XYZmax.x + XYZmin.x)) - Math.Sqrt(RmCB * RmCB - (XYZmax.y + XYZmin.y) * (XYZmax.y + XYZmin.y) * 0.5f * 0.5f) <= 0)
                        {
                            GL.Color3(1d, 0d, 0d);
                            GL.Vertex3(0, 0, 0.5f * (XYZmax.z + XYZmin.z) + Math.Sqrt(RmCB * RmCB - (XYZmax.y + XYZmin.y) * (XYZmax.y + XYZmin.y) * 0.5f * 0.5f - 0.5f * (XYZmax.x + XYZmin.x) * 0.5f * (XYZmax.x + XYZmin.x)));
                            GL.Color3(0.5d, 0d, 0d);
                            GL.Vertex3(0, 0, 0.5f * (XYZmax.z + XYZmin.z) - Math.Sqrt(RmCB * RmCB - (XYZmax.y + XYZmin.y) * (XYZmax.y + XYZmin.y) * 0.5f * 0.5f - 0.5f * (XYZmax.x + XYZmin.x) * 0.5f * (XYZmax.x + XYZmin.x)));
                        }

                        GL.End();
                        // Z is reported as cz ± RmCB, the ball's top and bottom. With Z −0.1..0
                        // and R 0.5, the labels show Max Z45.0 and Min Z-55.0.
                        if (TF)
                        {
                            F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.x + XYZmin.x) + RmCB) * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (XYZmax.y) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.z + XYZmin.z) + RmCB) * 100);
                            F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.x + XYZmin.x) - RmCB) * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (XYZmin.y) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.z + XYZmin.z) - RmCB) * 100);
                        }
                        else
                        {
                            F2labelMagentaXYZmax.Text = string.Format("Max X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmax.x * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.y + XYZmin.y) + RmCB) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.z + XYZmin.z) + RmCB) * 100);
                            F2labelMagentaXYZmin.Text = string.Format("Min X{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", XYZmin.x * 100)
                                + string.Format(" Y{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.y + XYZmin.y) - RmCB) * 100)
                                + string.Format(" Z{0:0.0" + new string('#', Properties.Settings.Default.D_decimalPlaces) + "}", (0.5f * (XYZmax.z + XYZmin.z) - RmCB) * 100);
                        }
                    }
                    else
                    {
                        // No shape flag is set in fit mode, so both magenta labels are cleared
                        // even though the bounds were still written to the text boxes.
                        F2labelMagentaXYZmax.Text = "";
                        F2labelMagentaXYZmin.Text = "";
                    }
                }
            }
            else
                F2labelXYZ.Text = "";


            // Draws the DXF overlay named by sDXFfileName on every redraw, after the stock and
            // toolpath, so it lies over them in drawing order.
            DxfFileOpen(sDXFfileName);

            // Draws the dxfAText overlay only when it has been set.
            if (dxfAText != null)
                DxfATextOpen(dxfAText);

            // The offset preview of the last offset conversion, in the colour of compensated paths.
            // Types 0 and 1 are lines; arcs are drawn as chords of at most 10° from their start
            // point to their end point around the centre: type 3 counterclockwise, type 2 clockwise.
            GL.LineWidth(1f);
            GL.Color3(G41G42YellowL);
            GL.Begin(BeginMode.Lines);
            foreach (DXFdata dOf in LdxfOffset)
            {
                if (dOf.lac <= 1)
                {
                    GL.Vertex3(dOf.sx * 0.01f, dOf.sy * 0.01f, 0.00f);
                    GL.Vertex3(dOf.ex * 0.01f, dOf.ey * 0.01f, 0.00f);
                    continue;
                }
                float sa = (float)(Math.Atan2(dOf.sy - dOf.cy, dOf.sx - dOf.cx) / PIs180I);
                float sweep = (float)(Math.Atan2(dOf.ey - dOf.cy, dOf.ex - dOf.cx) / PIs180I) - sa;
                if (dOf.lac == 3 && sweep <= 0) sweep += 360f;
                if (dOf.lac == 2 && sweep >= 0) sweep -= 360f;
                int nOf = (int)Math.Ceiling(Math.Abs(sweep) / 10f);
                for (int iOf = 0; iOf < nOf; iOf++)
                {
                    GL.Vertex3((dOf.cx + dOf.r * Math.Cos((sa + sweep * iOf / nOf) * PIs180I)) * 0.01f, (dOf.cy + dOf.r * Math.Sin((sa + sweep * iOf / nOf) * PIs180I)) * 0.01f, 0.00f);
                    GL.Vertex3((dOf.cx + dOf.r * Math.Cos((sa + sweep * (iOf + 1) / nOf) * PIs180I)) * 0.01f, (dOf.cy + dOf.r * Math.Sin((sa + sweep * (iOf + 1) / nOf) * PIs180I)) * 0.01f, 0.00f);
                }
            }
            GL.End();

            // A pink DXF overlay is drawn only when a file name is saved. D_DxfRotateXYZ 0 selects
            // the G17 variant, 1 the G18 variant, and any other value the G19 variant.
            if (Properties.Settings.Default.D_F3FileName != "")
            {
                if (Properties.Settings.Default.D_DxfRotateXYZ == 0)
                    DxfOpenPinkG17(Properties.Settings.Default.D_F3FileName);
                else if (Properties.Settings.Default.D_DxfRotateXYZ == 1)
                    DxfOpenPinkG18(Properties.Settings.Default.D_F3FileName);
                else
                    DxfOpenPinkG19(Properties.Settings.Default.D_F3FileName);
            }
            // SwapBuffers presents everything drawn since the clear, so it must stay the last
            // drawing step. Exceptions from it are swallowed, so a failed swap does not leave this
            // method with an exception.
            try
            {
                glControl1.SwapBuffers();
            }
            catch
            {
            }
        }
    }
}
