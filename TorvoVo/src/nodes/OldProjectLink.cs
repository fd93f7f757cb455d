/*
 * Plain record of one connection between two nodes. It has string properties for the source node's
 * shape id and port, the target node's shape id and port, and the link's own ShapeId. All five
 * stay null until set, and the class does no validation or lookups.
 */
namespace TorvoVo.nodes
{
    public class OldProjectLink
    {
        private string _FromNodeShapeId;
        private string _FromNodePort;
        private string _ToNodeShapeId;
        private string _ToNodePort;
        private string _ShapeId;

        public string FromNodeShapeId
        {
            get { return _FromNodeShapeId; }
            set { _FromNodeShapeId = value; }
        }

        public string FromNodePort
        {
            get { return _FromNodePort; }
            set { _FromNodePort = value; }
        }

        public string ToNodeShapeId
        {
            get { return _ToNodeShapeId; }
            set { _ToNodeShapeId = value; }
        }
        public string ToNodePort
        {
            get { return _ToNodePort; }
            set { _ToNodePort = value; }
        }

        public string ShapeId
        {
            get { return _ShapeId; }
            set { _ShapeId = value; }
        }
    }
}
