/*
 * Plain holder for one node as read from an existing project file: its node type, shape id and
 * centre point, its properties as string arrays, its component and recepten lists, and the ids of
 * its child shapes. Node classes receive it in BindPorpertyValue to copy these values into their
 * own data.
 */
using System;
using System.Collections.Generic;


namespace TorvoVo.nodes {
    /// <summary>
    /// 이전 버전(1.0.1)의 프로젝트 파일을 읽어 만들어 지는 OldProjectNode.
    /// </summary>
    public class OldProjectNode {

        #region Field

        private Type _NodeType;

        private string _ShapeId;
        private double _CenterX;
        private double _CenterY;

        /// <summary>
        /// Each entry is one property stored as an array of strings.
        /// </summary>
        private List<String[]> _Property;

        private List<OldComponentNode> _Components;
        private List<OldReceptenNode> _Receptens;

        /// <summary>
        /// Child shapes are referred to by their shape id strings, not by node references.
        /// </summary>
        private List<string> _ChildShapeIds;

        #endregion Field



        #region Accessor

        public Type NodeType {
            get { return _NodeType; }
            set { _NodeType = value; }
        }

        public string ShapeId {
            get { return _ShapeId; }
            set { _ShapeId = value; }
        }

        public double CenterX {
            get { return _CenterX; }
            set { _CenterX = value; }
        }

        public double CenterY {
            get { return _CenterY; }
            set { _CenterY = value; }
        }

        public List<String[]> Property {
            get { return _Property; }
            set { _Property = value; }
        }

        public List<OldComponentNode> Components {
            get { return _Components; }
            set { _Components = value; }
        }

        public List<OldReceptenNode> Receptens {
            get { return _Receptens; }
            set { _Receptens = value; }
        }

        public List<string> ChildShapeIds {
            get { return _ChildShapeIds; }
            set { _ChildShapeIds = value; }
        }

        #endregion
    }
}
