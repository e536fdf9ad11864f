// Stand-in replacement for the netDxf library, written for this project from the calls src/ makes
// on it (not taken from the library). This file: the document, its entity collection and Save.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;

namespace netDxf
{
    public class DxfDocument
    {
        public DrawingEntities Entities { get; } = new DrawingEntities();

        // Reads an ASCII DXF file of version AC1015 or later; see DxfReader.
        public static DxfDocument Load(string file)
        {
            using (var stream = File.OpenRead(file))
                return Load(stream);
        }

        public static DxfDocument Load(Stream stream)
        {
            return DxfReader.Read(stream);
        }

        // Writes the lines, arcs and circles as an AC1015 ASCII DXF file (header and entities
        // sections, CRLF line ends); other entity types are not written.
        public bool Save(string file)
        {
            var sb = new StringBuilder();
            void Put(int code, object value)
            {
                sb.Append(code.ToString(CultureInfo.InvariantCulture).PadLeft(3)).Append("\r\n");
                sb.Append(value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture) : value).Append("\r\n");
            }
            void Point(int code, Vector3 p)
            {
                Put(code, p.X);
                Put(code + 10, p.Y);
                Put(code + 20, p.Z);
            }

            Put(0, "SECTION");
            Put(2, "HEADER");
            Put(9, "$ACADVER");
            Put(1, "AC1015");
            Put(0, "ENDSEC");
            Put(0, "SECTION");
            Put(2, "ENTITIES");
            foreach (var entity in Entities.All)
            {
                if (entity is Line line)
                {
                    Put(0, "LINE");
                    Put(8, line.Layer.Name);
                    Point(10, line.StartPoint);
                    Point(11, line.EndPoint);
                }
                else if (entity is Arc arc)
                {
                    Put(0, "ARC");
                    Put(8, arc.Layer.Name);
                    Point(10, arc.Center);
                    Put(40, arc.Radius);
                    Put(50, arc.StartAngle);
                    Put(51, arc.EndAngle);
                }
                else if (entity is Circle circle)
                {
                    Put(0, "CIRCLE");
                    Put(8, circle.Layer.Name);
                    Point(10, circle.Center);
                    Put(40, circle.Radius);
                }
            }
            Put(0, "ENDSEC");
            Put(0, "EOF");
            File.WriteAllText(file, sb.ToString());
            return true;
        }
    }

    // The document's entities in file order; each property lists the entities of one type.
    public class DrawingEntities
    {
        internal readonly List<EntityObject> All = new List<EntityObject>();

        public void Add(EntityObject entity)
        {
            All.Add(entity);
        }

        public IEnumerable<Line> Lines => All.OfType<Line>();
        public IEnumerable<Arc> Arcs => All.OfType<Arc>();
        public IEnumerable<Circle> Circles => All.OfType<Circle>();
        public IEnumerable<Ellipse> Ellipses => All.OfType<Ellipse>();
        public IEnumerable<Polyline2D> Polylines2D => All.OfType<Polyline2D>();
        public IEnumerable<Spline> Splines => All.OfType<Spline>();
    }
}
