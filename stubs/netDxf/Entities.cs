// Stand-in replacement for the netDxf library, written for this project from the calls src/ makes
// on it (not taken from the library). This file: the drawing entities, the layer and the versions.
using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Tables
{
    public class Layer
    {
        public Layer(string name)
        {
            Name = name ?? "0";
        }

        // As written in the file (group code 8); never null.
        public string Name { get; }
    }
}

namespace netDxf.Header
{
    // The $ACADVER values DxfDocument.Load reads, by the number after "AC". Older ones
    // (AC1009 and before, AC1012, AC1014) are refused with "DXF file version not supported".
    public enum DxfVersion
    {
        AutoCad2000 = 1015,
        AutoCad2004 = 1018,
        AutoCad2007 = 1021,
        AutoCad2010 = 1024,
        AutoCad2013 = 1027,
        AutoCad2018 = 1032
    }
}

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public Layer Layer { get; internal set; } = new Layer("0");
    }

    public class Line : EntityObject
    {
        public Line(Vector2 startPoint, Vector2 endPoint)
            : this(new Vector3(startPoint.X, startPoint.Y, 0), new Vector3(endPoint.X, endPoint.Y, 0))
        {
        }

        internal Line(Vector3 startPoint, Vector3 endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Vector3 StartPoint { get; }
        public Vector3 EndPoint { get; }
    }

    // Runs counterclockwise from StartAngle to EndAngle, both in degrees within [0, 360).
    public class Arc : EntityObject
    {
        public Arc(Vector2 center, double radius, double startAngle, double endAngle)
            : this(new Vector3(center.X, center.Y, 0), radius, startAngle, endAngle)
        {
        }

        internal Arc(Vector3 center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = Degrees(startAngle);
            EndAngle = Degrees(endAngle);
        }

        public Vector3 Center { get; }
        public double Radius { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }

        internal static double Degrees(double angle)
        {
            angle %= 360.0;
            return angle < 0 ? angle + 360.0 : angle;
        }
    }

    public class Circle : EntityObject
    {
        public Circle(Vector3 center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public Vector3 Center { get; }
        public double Radius { get; }
    }

    // MajorAxis and MinorAxis are full axis lengths; Rotation is the major axis direction in
    // degrees, counterclockwise from +X. An elliptical arc runs counterclockwise from StartAngle
    // to EndAngle: the directions of its end points seen from the centre, in degrees from the
    // major axis (not the file's curve parameters); both are 0 for a full ellipse.
    public class Ellipse : EntityObject
    {
        internal Ellipse(Vector3 center, double majorAxis, double minorAxis, double rotation, double startParameter, double endParameter)
        {
            Center = center;
            MajorAxis = majorAxis;
            MinorAxis = minorAxis;
            Rotation = rotation;
            if (Math.Abs(Math.Sin((endParameter - startParameter) / 2)) > 1e-9)
            {
                StartAngle = Angle(startParameter);
                EndAngle = Angle(endParameter);
            }
        }

        public Vector3 Center { get; }
        public double MajorAxis { get; }
        public double MinorAxis { get; }
        public double Rotation { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }

        double Angle(double parameter) =>
            Arc.Degrees(Math.Atan2(MinorAxis * Math.Sin(parameter), MajorAxis * Math.Cos(parameter)) * 180 / Math.PI);
    }

    public class Polyline2DVertex
    {
        public Vector2 Position { get; set; }

        // Tangent of a quarter of the included angle of the segment to the next vertex;
        // positive turns counterclockwise, 0 is a straight segment.
        public double Bulge { get; internal set; }
    }

    public class Polyline2D : EntityObject
    {
        public Polyline2D(bool isClosed)
        {
            IsClosed = isClosed;
        }

        public List<Polyline2DVertex> Vertexes { get; } = new List<Polyline2DVertex>();
        public bool IsClosed { get; }
    }

    // A NURBS curve. Knots has ControlPoints.Length + Degree + 1 values (at least two) in the
    // file's own parameter units, and Weights one value per control point.
    public class Spline : EntityObject
    {
        internal Spline(short degree, double[] knots, Vector3[] controlPoints, double[] weights)
        {
            Degree = degree;
            Knots = knots;
            ControlPoints = controlPoints;
            Weights = weights;
        }

        public short Degree { get; }
        public double[] Knots { get; }
        public Vector3[] ControlPoints { get; }
        public double[] Weights { get; }
    }
}
