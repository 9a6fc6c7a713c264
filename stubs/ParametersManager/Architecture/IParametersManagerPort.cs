// Stand-in for the missing framework's parameter model: IParametersManagerPort, the port through which other bricks reach a parameters manager.
using System.Collections.Generic;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Architecture
{
    public interface IParametersManagerPort
    {
        /// <summary>Element id of the parameters manager brick.</summary>
        string BrickId { get; }

        string PMId { get; }

        IModel GetModel(string modelId);

        IList<IModel> GetModels();

        IElement GetElement(string path);

        IAttribute GetAttribute(string path);

        /// <summary>Loads the models of XML model text into the brick (restoring the saved values of modelDataBuffer when given).</summary>
        void LoadModelFromResource(string modelXml, string modelDataBuffer);

        /// <summary>Loads the models of XML model text into the brick.</summary>
        void LoadModelFromResource(string modelXml);

        bool DisableConsistency();

        bool EnableConsistency();
    }
}
