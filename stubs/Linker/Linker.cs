// Stand-in for the missing framework's widget-to-parameter linker: Linker, which watches linked attributes for its owner.
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace Linker
{
    /// <summary>
    /// Resolves "&lt;brick element id&gt;|MDL#..." paths on the parameter-manager bricks of the kernel,
    /// subscribes to the attribute's ValueChanged and calls owner.NotificationLinkedDataHasChanged(id, value).
    /// </summary>
    public class Linker : ILinker
    {
        private readonly ILinkerOwner owner;
        private readonly IKernel kernel;
        private readonly Dictionary<string, Link> links = new Dictionary<string, Link>();
        private readonly object sync = new object();
        private bool unloaded;

        public Linker(ILinkerOwner owner, IKernel kernel)
        {
            this.owner = owner;
            this.kernel = kernel;
        }

        public bool RegisterLink(string id, string fullPath)
        {
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(fullPath))
            {
                return false;
            }
            IAttribute attribute = ResolveAttribute(fullPath);
            if (attribute == null)
            {
                System.Diagnostics.Trace.WriteLine("Linker: no attribute at " + fullPath);
                return false;
            }
            lock (sync)
            {
                if (unloaded)
                {
                    unloaded = false;
                }
                RemoveLink(id);
                Link link = new Link(this, id, attribute);
                links[id] = link;
                attribute.ValueChanged += link.OnValueChanged;
            }
            Notify(id, attribute);
            return true;
        }

        public bool UnRegisterLink(string id)
        {
            if (id == null)
            {
                return false;
            }
            lock (sync)
            {
                return RemoveLink(id);
            }
        }

        public void UnRegisterAllLinks()
        {
            lock (sync)
            {
                foreach (Link link in links.Values)
                {
                    link.Attribute.ValueChanged -= link.OnValueChanged;
                }
                links.Clear();
            }
        }

        public void Unload()
        {
            UnRegisterAllLinks();
            unloaded = true;
        }

        private bool RemoveLink(string id)
        {
            Link old;
            if (links.TryGetValue(id, out old))
            {
                old.Attribute.ValueChanged -= old.OnValueChanged;
                links.Remove(id);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The part before "|MDL#" names the brick; without it every parameter-manager brick is tried.
        /// </summary>
        private IAttribute ResolveAttribute(string fullPath)
        {
            if (kernel == null || kernel.ElementsProvider == null)
            {
                return null;
            }
            int modelStart = fullPath.IndexOf("MDL#", StringComparison.Ordinal);
            if (modelStart < 0)
            {
                return null;
            }
            string modelPath = fullPath.Substring(modelStart);
            string brickId = modelStart > 0 ? fullPath.Substring(0, modelStart).TrimEnd('|') : string.Empty;
            if (brickId.Length > 0)
            {
                ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(brickId) as ParametersManagerBrick;
                return brick != null ? brick.GetAttribute(modelPath) : null;
            }
            IList<ParametersManagerBrick> bricks = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
            if (bricks != null)
            {
                foreach (ParametersManagerBrick brick in bricks)
                {
                    IAttribute attribute = brick.GetAttribute(modelPath);
                    if (attribute != null)
                    {
                        return attribute;
                    }
                }
            }
            return null;
        }

        private void Notify(string id, IAttribute attribute)
        {
            if (unloaded || owner == null)
            {
                return;
            }
            owner.NotificationLinkedDataHasChanged(id, attribute.AsObject());
        }

        private sealed class Link
        {
            private readonly Linker linker;

            public Link(Linker linker, string id, IAttribute attribute)
            {
                this.linker = linker;
                Id = id;
                Attribute = attribute;
            }

            public string Id { get; private set; }

            public IAttribute Attribute { get; private set; }

            public void OnValueChanged(object sender, IAttribute attribute)
            {
                linker.Notify(Id, attribute ?? Attribute);
            }
        }
    }
}
