// Stand-in for Drafter.Document of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
using System.Collections.Generic;

namespace Drafter
{
    public class Document : IDocument
    {
        public Application Application { get; } = new Application();

        public Resource Resource { get; } = new Resource();

        public View View { get; } = new View();

        // The part's profiles as the project adds, copies and deletes them.
        public Contours Contours { get; } = new Contours();

        // Punches made: the points and the tool of each.
        public List<KeyValuePair<object, ToolType>> Punches { get; } = new List<KeyValuePair<object, ToolType>>();

        public void FileOpen(string folder, string name, string extension, bool readOnly, int mode) { }

        public void FileSave(string folder, string name, string extension, int mode) { }

        public void Clean() { }

        public void Stick() { }

        public void PartInfo() { }

        public void SetPartInfo() { }

        public void SetInteriorExterior() { }

        public void Refresh() { }

        public Contours GetContours(object selection = null) => Contours;

        public Elements GetElements(IContour contour) => (contour as Contour)?.Elements ?? new Elements();

        public Vertexs GetVertexs(IElement element) => (element as Element)?.Vertexs ?? new Vertexs();

        public void CopyProfile(object origin, Contours contours, double x, double y, double scale, double angle, int mode)
        {
            foreach (IContour contour in contours.ToArray())
            {
                Contours.Add(contour);
            }
        }

        public void DeleteProfile(Contours contours)
        {
            foreach (IContour contour in contours)
            {
                Contours.Remove(contour);
            }
        }

        // Chamfers made, by their two vertices.
        public List<KeyValuePair<ActCut.point, ActCut.point>> Chamfers { get; } = new List<KeyValuePair<ActCut.point, ActCut.point>>();

        public void Chamfer(ActCut.point from, ActCut.point to, bool mode) => Chamfers.Add(new KeyValuePair<ActCut.point, ActCut.point>(from, to));

        public void Invers(Contours contours) { }

        public void SequenceProfile(Contours contours) { }

        public void Punch(object points, ToolType tool, bool mode = false) => Punches.Add(new KeyValuePair<object, ToolType>(points, tool));

        public void PutAttack(object element) { }

        public void SetElementTool(IElement element, ToolType tool)
        {
            if (element is Element e)
            {
                e.Tool = tool;
            }
        }

        public void SetProfileTool(IContour contour, ToolType tool)
        {
            if (contour is Contour c)
            {
                c.Tool = tool;
            }
        }

        public IContour CircleCenterRadius(object center, double radius, bool mode)
        {
            var circle = new Element { ElementType = 1, Center = center as ActCut.point, Radius = radius };
            var contour = new Contour();
            contour.Elements.Add(circle);
            Contours.Add(contour);
            return contour;
        }
    }
}
