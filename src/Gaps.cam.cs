// Temporary bodies so Form1 compiles; issue 7 replaces them.
using System;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        private bool IsAcuteAngle(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            return false;
        }

        private double GetAcuteAngle(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            return Math.PI;
        }

        private bool AreSegmentsIntersecting(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            return false;
        }

        private void ExtendLineEndPoint(float sx, float sy, float ex, float ey, float len, out float nx, out float ny)
        {
            nx = ex; ny = ey;
        }

        private void ExtendLineStartPoint(float sx, float sy, float ex, float ey, float len, out float nx, out float ny)
        {
            nx = sx; ny = sy;
        }

        private netDxf.Vector2 GetEllipsePoint(netDxf.Vector2 center, double majorAxis, double minorAxis, double angle, double rotation)
        {
            return center;
        }

        private netDxf.Vector3 EvaluateSplinePoint(netDxf.Entities.Spline spline, double t)
        {
            return default(netDxf.Vector3);
        }

        private double DistanceBetweenPoints(netDxf.Vector3 p1, netDxf.Vector3 p2)
        {
            return 0.0;
        }

        private netDxf.DxfDocument DxfTextChange(string fileName)
        {
            return null;
        }

        private string ProcessNCProgram(string sNC)
        {
            return sNC;
        }

        private void F1tELL_TextChanged(object sender, EventArgs e)
        {
        }

        private void F1tSPL_TextChanged(object sender, EventArgs e)
        {
        }

        private void tOriginName_TextChanged(object sender, EventArgs e)
        {
        }

        private void F1tOfset_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
