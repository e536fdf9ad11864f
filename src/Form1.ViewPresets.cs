/*
 * Resets the 3D view on a double-click, choosing a preset rotation from the held modifier key and
 * the value of MouseButtan_select. With button 0, it clears the stored rotate and move state and
 * applies only the preset rotation. With button 1, it derives zoom and pan from the MaxV/MinV
 * extents so the part fills the view. If those extents are all zero, it ticks the form3 extents
 * checkbox instead of redrawing. Each branch records 17, 18 or 19 in iViewG17_19 before redrawing
 * through Graphic_OpenTK_DXF.
 */
using System;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using static SOLBENEX.Form3;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        private void GlControl1_DoubleClick(object sender, EventArgs e)
        {
            ShfitButton = (Control.ModifierKeys & Keys.Shift) != 0;
            ContrlButton = (Control.ModifierKeys & Keys.Control) != 0;
            AltButton = (Control.ModifierKeys & Keys.Alt) != 0;
            // Shift is tested before Ctrl and Alt, so Shift wins when several are held. Any
            // MouseButtan_select value other than 0 or 1 matches no branch and nothing happens.
            if (MouseButtan_select == 0 && ShfitButton)
            {
                iViewG17_19 = 18;
                // Zeroing current and previous rotate and move together with delta_M drops any
                // earlier pan or turn, so the new view holds only the preset rotation.
                current_Rotate = Vector2.Zero;
                previous_Rotate = Vector2.Zero;
                current_Move = Vector3.Zero;
                previous_Move = Vector3.Zero;
                delta_M = Vector3.Zero;
                // A quarter turn of -π/2 about X; the button 1 Shift branch builds the same
                // matrix.
                rotate = Matrix4.CreateRotationX((float)(-Math.PI / 2.0f));
                Graphic_OpenTK_DXF(); 
            }
            else if (MouseButtan_select == 1 && ShfitButton)
            {
                iViewG17_19 = 18;
                // Abs keeps the spans non-negative even if a Min coordinate exceeds its Max.
                float fX = Math.Abs(MaxV.x - MinV.x);
                float fY = Math.Abs(MaxV.y - MinV.y);
                float fZ = Math.Abs(MaxV.z - MinV.z);
                // Only a box with all three spans zero counts as unknown, so a flat part with one
                // non-zero span is still fitted.
                if (fX != 0 || fY != 0 || fZ != 0)
                {
                    // Zoom is 400 divided by the largest span; spans of 200, 50 and 10 give a zoom
                    // of 2. The >= tests mean a tie goes to the earlier axis.
                    if (fX >= fY && fX >= fZ) zoom = 400.0f / fX;
                    else if (fY >= fX && fY >= fZ) zoom = 400.0f / fY;
                    else if (fZ >= fX && fZ >= fY) zoom = 400.0f / fZ;
                    // The offset is -0.005 times (Max+Min), which is -0.01 times the box centre; X
                    // from 0 to 200 gives -1. Unlike button 0, the stored rotate and move values
                    // are left unchanged here.
                    delta_M = new Vector3((MaxV.x + MinV.x) * -0.005f, (MaxV.y + MinV.y) * -0.005f, (MaxV.z + MinV.z) * -0.005f);
                    rotate = Matrix4.CreateRotationX((float)(-Math.PI / 2.0f));
                    Graphic_OpenTK_DXF(); 
                }
                else
                    form3.F3CB_MaxMin.Checked = true;
            }
            else if (MouseButtan_select == 0 && ContrlButton)
            {
                iViewG17_19 = 19;
                current_Rotate = Vector2.Zero;
                previous_Rotate = Vector2.Zero;
                current_Move = Vector3.Zero;
                previous_Move = Vector3.Zero;
                delta_M = Vector3.Zero;
                // OpenTK multiplies row vectors, so the 3π/2 turn about X is applied before the
                // 3π/2 turn about Y.
                rotate = Matrix4.CreateRotationX((float)(3.0f * Math.PI / 2.0f)) * Matrix4.CreateRotationY((float)(3.0f * Math.PI / 2.0f));
                Graphic_OpenTK_DXF(); 
            }
            else if (MouseButtan_select == 1 && ContrlButton)
            {
                iViewG17_19 = 19;
                float fX = Math.Abs(MaxV.x - MinV.x);
                float fY = Math.Abs(MaxV.y - MinV.y);
                float fZ = Math.Abs(MaxV.z - MinV.z);
                if (fX != 0 || fY != 0 || fZ != 0)
                {
                    if (fX >= fY && fX >= fZ) zoom = 400.0f / fX;
                    else if (fY >= fX && fY >= fZ) zoom = 400.0f / fY;
                    else if (fZ >= fX && fZ >= fY) zoom = 400.0f / fZ;
                    delta_M = new Vector3((MaxV.x + MinV.x) * -0.005f, (MaxV.y + MinV.y) * -0.005f, (MaxV.z + MinV.z) * -0.005f);
                    rotate = Matrix4.CreateRotationX((float)(3.0f * Math.PI / 2.0f)) * Matrix4.CreateRotationY((float)(3.0f * Math.PI / 2.0f));
                    Graphic_OpenTK_DXF(); 
                }
                else
                    form3.F3CB_MaxMin.Checked = true;
            }
            else if (MouseButtan_select == 0 && AltButton)
            {
                iViewG17_19 = 17;
                current_Rotate = Vector2.Zero;
                previous_Rotate = Vector2.Zero;
                current_Move = Vector3.Zero;
                previous_Move = Vector3.Zero;
                delta_M = Vector3.Zero;
                // A fixed drag of (-100,-100) is scaled by the form's diagonal, so the angle
                // depends on the window size. On an 800×600 form, delta becomes (-0.1,-0.1) with a
                // length of about 0.141.
                Vector2 delta = new Vector2(-100, -100);
                delta /= (float)Math.Sqrt(Width * Width + Height * Height);
                // Scaling by sin(|d|π)/|d| gives the vector part a length of sin(|d|π), so with w
                // = cos(|d|π) the quaternion is a unit quaternion. It turns by 2|d|π, about 51° in
                // the 800×600 example.
                float angle = (float)Math.Sin(delta.Length * Math.PI) / delta.Length;
                Quaternion q = new Quaternion(delta.Y * angle, delta.X * angle, 0.0f, (float)Math.Cos(delta.Length * Math.PI));
                rotate = Matrix4.Rotate(q);
                Graphic_OpenTK_DXF(); 
            }
            else if (MouseButtan_select == 1 && AltButton)
            {
                iViewG17_19 = 17;
                float fX = Math.Abs(MaxV.x - MinV.x);
                float fY = Math.Abs(MaxV.y - MinV.y);
                float fZ = Math.Abs(MaxV.z - MinV.z);
                if (fX != 0 || fY != 0 || fZ != 0)
                {
                    if (fX >= fY && fX >= fZ) zoom = 400.0f / fX;
                    else if (fY >= fX && fY >= fZ) zoom = 400.0f / fY;
                    else if (fZ >= fX && fZ >= fY) zoom = 400.0f / fZ;
                    delta_M = new Vector3((MaxV.x + MinV.x) * -0.005f, (MaxV.y + MinV.y) * -0.005f, (MaxV.z + MinV.z) * -0.005f);
                    Vector2 delta = new Vector2(-100, -100);
                    delta /= (float)Math.Sqrt(Width * Width + Height * Height);
                    float angle = (float)Math.Sin(delta.Length * Math.PI) / delta.Length;
                    Quaternion q = new Quaternion(delta.Y * angle, delta.X * angle, 0.0f, (float)Math.Cos(delta.Length * Math.PI));
                    rotate = Matrix4.Rotate(q);
                    Graphic_OpenTK_DXF(); 
                }
                else
                    form3.F3CB_MaxMin.Checked = true;
            }
            else if (MouseButtan_select == 0)
            {
                iViewG17_19 = 17;
                current_Rotate = Vector2.Zero;
                previous_Rotate = Vector2.Zero;
                current_Move = Vector3.Zero;
                previous_Move = Vector3.Zero;
                delta_M = Vector3.Zero;
                // Identity leaves the model unrotated for the default preset.
                rotate = Matrix4.Identity;
                Graphic_OpenTK_DXF();
            }
            else if (MouseButtan_select == 1)
            {
                iViewG17_19 = 17;
                float fX = Math.Abs(MaxV.x - MinV.x);
                float fY = Math.Abs(MaxV.y - MinV.y);
                float fZ = Math.Abs(MaxV.z - MinV.z);
                if (fX != 0 || fY != 0 || fZ != 0)
                {
                    if (fX >= fY && fX >= fZ) zoom = 400.0f / fX;
                    else if (fY >= fX && fY >= fZ) zoom = 400.0f / fY;
                    else if (fZ >= fX && fZ >= fY) zoom = 400.0f / fZ;
                    delta_M = new Vector3((MaxV.x + MinV.x) * -0.005f, (MaxV.y + MinV.y) * -0.005f, (MaxV.z + MinV.z) * -0.005f);
                    rotate = Matrix4.Identity;
                    Graphic_OpenTK_DXF();
                }
                else
                    form3.F3CB_MaxMin.Checked = true;
            }
        }
    }
}
