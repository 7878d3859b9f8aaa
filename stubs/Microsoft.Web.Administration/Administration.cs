// Stand-in for Microsoft.Web.Administration (the IIS configuration API). The configuration of the
// emulated IIS is kept in applicationHost.xml in HOST_STANDIN_DIR: pools, sites with their
// bindings and applications, and <location> sections. Changes are written by CommitChanges.
namespace Microsoft.Web.Administration
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using HostStandIn;

    public enum ObjectState
    {
        Starting = 0,
        Started = 1,
        Stopping = 2,
        Stopped = 3,
        Unknown = 4
    }

    public enum ManagedPipelineMode
    {
        Integrated = 0,
        Classic = 1
    }

    public enum ProcessModelIdentityType
    {
        LocalSystem = 0,
        LocalService = 1,
        NetworkService = 2,
        SpecificUser = 3,
        ApplicationPoolIdentity = 4
    }

    public sealed class ServerManager : IDisposable
    {
        private const string ConfigurationFile = "applicationHost.xml";
        private readonly XDocument document;

        public ServerManager()
        {
            var path = HostState.PathOf(ConfigurationFile);
            document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("configuration"));
            Sites = new SiteCollection(Section("sites"));
            ApplicationPools = new ApplicationPoolCollection(Section("applicationPools"));
        }

        public SiteCollection Sites { get; private set; }

        public ApplicationPoolCollection ApplicationPools { get; private set; }

        private XElement Section(string name)
        {
            var section = document.Root.Element(name);
            if (section == null) document.Root.Add(section = new XElement(name));
            return section;
        }

        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(document.Root, null);
        }

        /// <summary>The configuration of a path of a site; the site must exist.</summary>
        public Configuration GetWebConfiguration(string siteName, string virtualPath)
        {
            if (Sites[siteName] == null) throw new ArgumentException("The site '" + siteName + "' was not found.", "siteName");
            return new Configuration(document.Root, siteName + virtualPath);
        }

        public void CommitChanges()
        {
            Directory.CreateDirectory(HostState.Folder);
            document.Save(HostState.PathOf(ConfigurationFile));
        }

        /// <summary>The manager marks its document, and the objects it handed out can no longer be read.</summary>
        public void Dispose()
        {
            document.AddAnnotation(this);
        }
    }

    public class ConfigurationElement
    {
        private readonly XElement element;

        internal ConfigurationElement(XElement element)
        {
            this.element = element;
        }

        internal XElement Element
        {
            get
            {
                if (element.Document != null && element.Document.Annotation<ServerManager>() != null) throw new ObjectDisposedException(GetType().Name);
                return element;
            }
        }

        public object this[string attributeName]
        {
            // Every attribute is read back as a string, or null when unset; in
            // Microsoft.Web.Administration the indexer returns the schema type and default, so a
            // cast such as (bool) that works there throws here.
            get { return (string) Element.Attribute(attributeName); }
            set { Element.SetAttributeValue(attributeName, Convert.ToString(value)); }
        }

        internal XElement Child(string name)
        {
            var child = Element.Element(name);
            if (child == null) Element.Add(child = new XElement(name));
            return child;
        }

        public void Delete()
        {
            Element.Remove();
        }

        public ConfigurationElementCollection GetCollection(string collectionName)
        {
            return new ConfigurationElementCollection(Child(collectionName));
        }
    }

    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XElement element) : base(element)
        {
        }
    }

    public class ConfigurationElementCollection : ConfigurationElement, IEnumerable<ConfigurationElement>
    {
        internal ConfigurationElementCollection(XElement element) : base(element)
        {
        }

        public int Count
        {
            get { return Element.Elements().Count(); }
        }

        public ConfigurationElement CreateElement(string elementTagName)
        {
            return new ConfigurationElement(new XElement(elementTagName));
        }

        public void Add(ConfigurationElement element)
        {
            Element.Add(element.Element);
        }

        public void Clear()
        {
            Element.RemoveNodes();
        }

        public IEnumerator<ConfigurationElement> GetEnumerator()
        {
            return Element.Elements().Select(e => new ConfigurationElement(e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Sections are stored under &lt;location path="site/app"&gt;, one element per part of the
    /// section path.
    /// </summary>
    public class Configuration
    {
        private readonly XElement root;
        private readonly string defaultLocation;

        internal Configuration(XElement root, string defaultLocation)
        {
            this.root = root;
            this.defaultLocation = defaultLocation;
        }

        public ConfigurationSection GetSection(string sectionPath)
        {
            return GetSection(sectionPath, defaultLocation);
        }

        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            var path = (locationPath ?? "").Trim('/');
            var location = root.Elements("location").FirstOrDefault(l => (string) l.Attribute("path") == path);
            if (location == null) root.Add(location = new XElement("location", new XAttribute("path", path)));
            var element = new ConfigurationElement(location);
            // Any section path is accepted and its elements are created on demand; the real API
            // throws for a section its schema does not declare.
            foreach (var part in sectionPath.Split('/'))
            {
                element = new ConfigurationElement(element.Child(part));
            }
            return new ConfigurationSection(element.Element);
        }
    }

    public abstract class NamedCollection<T> : ConfigurationElement, IEnumerable<T>
    {
        private readonly string itemName;

        internal NamedCollection(XElement element, string itemName) : base(element)
        {
            this.itemName = itemName;
        }

        internal abstract T Wrap(XElement element);

        public int Count
        {
            get { return Element.Elements(itemName).Count(); }
        }

        public new T this[string name]
        {
            get
            {
                var item = Element.Elements(itemName).FirstOrDefault(e => string.Equals((string) e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                return item == null ? default(T) : Wrap(item);
            }
        }

        internal XElement AddNamed(string name)
        {
            if (this[name] != null) throw new InvalidOperationException("Cannot add duplicate collection entry of type '" + itemName + "' with unique key attribute 'name' set to '" + name + "'");
            var item = new XElement(itemName, new XAttribute("name", name));
            Element.Add(item);
            return item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Element.Elements(itemName).Select(Wrap).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ApplicationPoolCollection : NamedCollection<ApplicationPool>
    {
        internal ApplicationPoolCollection(XElement element) : base(element, "add")
        {
        }

        internal override ApplicationPool Wrap(XElement element)
        {
            return new ApplicationPool(element);
        }

        public ApplicationPool Add(string name)
        {
            var pool = AddNamed(name);
            pool.SetAttributeValue("state", ObjectState.Stopped);
            return Wrap(pool);
        }
    }

    public class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XElement element) : base(element)
        {
        }

        public string Name
        {
            get { return (string) Element.Attribute("name"); }
        }

        public bool AutoStart
        {
            get { return (bool?) Element.Attribute("autoStart") ?? true; }
            set { this["autoStart"] = value; }
        }

        public ManagedPipelineMode ManagedPipelineMode
        {
            get { return (ManagedPipelineMode) Enum.Parse(typeof(ManagedPipelineMode), (string) Element.Attribute("managedPipelineMode") ?? "Integrated"); }
            set { this["managedPipelineMode"] = value; }
        }

        public string ManagedRuntimeVersion
        {
            get { return (string) Element.Attribute("managedRuntimeVersion"); }
            set { this["managedRuntimeVersion"] = value; }
        }

        public ApplicationPoolProcessModel ProcessModel
        {
            get { return new ApplicationPoolProcessModel(Child("processModel")); }
        }

        public ApplicationPoolRecycling Recycling
        {
            get { return new ApplicationPoolRecycling(Child("recycling")); }
        }

        public ObjectState State
        {
            get { return (ObjectState) Enum.Parse(typeof(ObjectState), (string) Element.Attribute("state") ?? "Stopped"); }
        }

        /// <summary>
        /// Start only writes a state attribute that CommitChanges saves; in IIS a pool's state is
        /// runtime state held by the service, not configuration.
        /// </summary>
        public ObjectState Start()
        {
            this["state"] = ObjectState.Started;
            return State;
        }
    }

    public class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XElement element) : base(element)
        {
        }

        public ProcessModelIdentityType IdentityType
        {
            get { return (ProcessModelIdentityType) Enum.Parse(typeof(ProcessModelIdentityType), (string) Element.Attribute("identityType") ?? "ApplicationPoolIdentity"); }
            set { this["identityType"] = value; }
        }

        public TimeSpan IdleTimeout
        {
            get { return TimeSpan.Parse((string) Element.Attribute("idleTimeout") ?? "00:20:00"); }
            set { this["idleTimeout"] = value; }
        }
    }

    public class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(XElement element) : base(element)
        {
        }

        public ApplicationPoolPeriodicRestart PeriodicRestart
        {
            get { return new ApplicationPoolPeriodicRestart(Child("periodicRestart")); }
        }
    }

    public class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(XElement element) : base(element)
        {
        }

        public TimeSpan Time
        {
            get { return TimeSpan.Parse((string) Element.Attribute("time") ?? "1.05:00:00"); }
            set { this["time"] = value; }
        }
    }

    public class SiteCollection : NamedCollection<Site>
    {
        internal SiteCollection(XElement element) : base(element, "site")
        {
        }

        internal override Site Wrap(XElement element)
        {
            return new Site(element);
        }

        public Site Add(string name, string bindingInformation, string physicalPath, byte[] certificateHash)
        {
            var ids = Element.Elements("site").Select(s => (int?) s.Attribute("id") ?? 0);
            var site = Wrap(AddNamed(name));
            site["id"] = ids.DefaultIfEmpty(0).Max() + 1;
            site["state"] = ObjectState.Stopped;
            var binding = site.Bindings.Add(bindingInformation, "https");
            binding["certificateHash"] = BitConverter.ToString(certificateHash).Replace("-", "");
            site.Applications.Add("/", physicalPath);
            return site;
        }
    }

    public class Site : ConfigurationElement
    {
        internal Site(XElement element) : base(element)
        {
        }

        public string Name
        {
            get { return (string) Element.Attribute("name"); }
        }

        public BindingCollection Bindings
        {
            get { return new BindingCollection(Child("bindings")); }
        }

        public ApplicationCollection Applications
        {
            get { return new ApplicationCollection(Element); }
        }

        public ApplicationDefaults ApplicationDefaults
        {
            get { return new ApplicationDefaults(Child("applicationDefaults")); }
        }

        public SiteLimits Limits
        {
            get { return new SiteLimits(Child("limits")); }
        }

        public ObjectState State
        {
            get { return (ObjectState) Enum.Parse(typeof(ObjectState), (string) Element.Attribute("state") ?? "Stopped"); }
        }

        /// <summary>
        /// As with pools, Start and Stop here only set the stored state attribute.
        /// </summary>
        public ObjectState Start()
        {
            this["state"] = ObjectState.Started;
            return State;
        }

        public ObjectState Stop()
        {
            this["state"] = ObjectState.Stopped;
            return State;
        }
    }

    public class SiteLimits : ConfigurationElement
    {
        internal SiteLimits(XElement element) : base(element)
        {
        }

        public TimeSpan ConnectionTimeout
        {
            get { return TimeSpan.Parse((string) Element.Attribute("connectionTimeout") ?? "00:02:00"); }
            set { this["connectionTimeout"] = value; }
        }
    }

    public class ApplicationDefaults : ConfigurationElement
    {
        internal ApplicationDefaults(XElement element) : base(element)
        {
        }

        public string ApplicationPoolName
        {
            get { return (string) Element.Attribute("applicationPool"); }
            set { this["applicationPool"] = value; }
        }
    }

    public class BindingCollection : ConfigurationElement, IEnumerable<Binding>
    {
        internal BindingCollection(XElement element) : base(element)
        {
        }

        public int Count
        {
            get { return Element.Elements("binding").Count(); }
        }

        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            var binding = new XElement("binding", new XAttribute("protocol", bindingProtocol), new XAttribute("bindingInformation", bindingInformation));
            Element.Add(binding);
            return new Binding(binding);
        }

        public void Remove(Binding element)
        {
            element.Delete();
        }

        public IEnumerator<Binding> GetEnumerator()
        {
            return Element.Elements("binding").Select(e => new Binding(e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Binding : ConfigurationElement
    {
        internal Binding(XElement element) : base(element)
        {
        }

        public string BindingInformation
        {
            get { return (string) Element.Attribute("bindingInformation"); }
        }
    }

    public class ApplicationCollection : ConfigurationElement, IEnumerable<Application>
    {
        internal ApplicationCollection(XElement site) : base(site)
        {
        }

        public Application Add(string path, string physicalPath)
        {
            var application = new XElement("application", new XAttribute("path", path),
                new XElement("virtualDirectory", new XAttribute("path", "/"), new XAttribute("physicalPath", physicalPath)));
            Element.Add(application);
            return new Application(application);
        }

        public void Remove(Application element)
        {
            element.Delete();
        }

        public IEnumerator<Application> GetEnumerator()
        {
            return Element.Elements("application").Select(e => new Application(e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Application : ConfigurationElement
    {
        internal Application(XElement element) : base(element)
        {
        }

        public string Path
        {
            get { return (string) Element.Attribute("path"); }
        }

        public string ApplicationPoolName
        {
            get { return (string) Element.Attribute("applicationPool"); }
            set { this["applicationPool"] = value; }
        }
    }
}
