// Stand-in for the missing framework's parameter model: ParametersManagerPort, the plain port of a parameters manager brick.
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Architecture
{
    /// <summary>
    /// Port handing the calls to its brick; the owner is the element the port was made for.
    /// </summary>
    public class ParametersManagerPort : IParametersManagerPort
    {
        private readonly ParametersManagerBrick brick;
        private readonly IArchitectureElement owner;

        public ParametersManagerPort(ParametersManagerBrick myParametersManagerBrick, IArchitectureElement myPortOwner)
        {
            this.brick = myParametersManagerBrick;
            this.owner = myPortOwner;
        }

        protected ParametersManagerBrick Brick
        {
            get { return this.brick; }
        }

        public IArchitectureElement Owner
        {
            get { return this.owner; }
        }

        public string BrickId
        {
            get { return this.brick.Id; }
        }

        public string PMId
        {
            get { return this.brick.Id; }
        }

        public IModel GetModel(string modelId)
        {
            return this.brick.GetModel(modelId);
        }

        public IList<IModel> GetModels()
        {
            return this.brick.GetModels();
        }

        public void LoadModelFromResource(string modelXml, string modelDataBuffer)
        {
            this.brick.LoadModelFromResource(modelXml, modelDataBuffer);
        }

        public void LoadModelFromResource(string modelXml)
        {
            this.brick.LoadModelFromResource(modelXml, null);
        }

        public IElement GetElement(string path)
        {
            return this.brick.GetElement(path);
        }

        public IAttribute GetAttribute(string path)
        {
            return this.brick.GetElement(path) as IAttribute;
        }

        public virtual bool DisableConsistency()
        {
            return this.brick.SetConsistency(false);
        }

        public virtual bool EnableConsistency()
        {
            return this.brick.SetConsistency(true);
        }
    }
}
