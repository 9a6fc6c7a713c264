// Stand-in for the missing framework's parameter model: Element, base of every model element.
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Valorizations
{
    /// <summary>
    /// Base of the model tree: keeps the id, the parent and builds the path from the prefixes.
    /// </summary>
    public abstract class Element : IElement
    {
        private readonly string id;
        private IElement parent;

        protected Element(string id, IElement parent)
        {
            this.id = id;
            this.parent = parent;
        }

        public string Id
        {
            get { return this.id; }
        }

        public IElement Parent
        {
            get { return this.parent; }
        }

        internal void SetParent(IElement newParent)
        {
            this.parent = newParent;
        }

        /// <summary>Path component prefix: MDL#, CFG#, PRM#, ATB#, PPT#, GRP#, TYP#.</summary>
        public abstract string PathPrefix { get; }

        public virtual string Path
        {
            get
            {
                string own = this.PathPrefix + this.id;
                return this.parent == null ? own : this.parent.Path + PathSeparator + own;
            }
        }

        public const string PathSeparator = "|";

        /// <summary>The model this element belongs to, null while detached.</summary>
        public virtual ParameterModel OwnerModel
        {
            get
            {
                IElement current = this;
                while (current != null)
                {
                    ParameterModel model = current as ParameterModel;
                    if (model != null)
                    {
                        return model;
                    }
                    current = current.Parent;
                }
                return null;
            }
        }

        public virtual string PMId
        {
            get
            {
                ParameterModel model = this.OwnerModel;
                return model != null ? model.OwnerId : null;
            }
        }

        public virtual IElement GetChild(string relativePath)
        {
            return ParameterModel.GetChild(this, relativePath);
        }

        public override string ToString()
        {
            return this.Path;
        }
    }
}
