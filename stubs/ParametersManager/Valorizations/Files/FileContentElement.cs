// Stand-in for the missing framework's parameter model: FileContentElement, one entry of a model file (an attribute reference).
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Valorizations.Files
{
    /// <summary>
    /// Entry of a file content: the path of an attribute of the model, resolved when read.
    /// </summary>
    public class FileContentElement
    {
        private readonly ParameterModel model;
        private readonly string attributePath;
        private IAttribute resolved;

        public FileContentElement(ParameterModel model, string attributePath)
        {
            this.model = model;
            this.attributePath = attributePath;
        }

        public FileContentElement(IAttribute attribute)
        {
            this.resolved = attribute;
            this.attributePath = attribute != null ? attribute.Path : null;
        }

        public string AttributePath
        {
            get { return this.attributePath; }
        }

        /// <summary>The attribute this entry stands for, null when the model has no such attribute.</summary>
        public IAttribute GetAttribute()
        {
            if (this.resolved == null && this.model != null && this.attributePath != null)
            {
                this.resolved = this.model.GetElement(this.attributePath) as IAttribute;
            }
            return this.resolved;
        }
    }
}
