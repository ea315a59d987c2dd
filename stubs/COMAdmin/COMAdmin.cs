// Stand-in for the COM+ admin catalog (the COMAdmin interop types of Windows' comadmin.dll).
// COM+ is a Windows host and is not rebuilt here: this plain in-memory catalog has only the members
// that 002's Installer1 calls, so its code runs.
using System.Collections;
using System.Collections.Generic;

namespace COMAdmin
{
    public enum COMAdminAccessChecksLevelOptions
    {
        COMAdminAccessChecksApplicationLevel = 0,
        COMAdminAccessChecksApplicationComponentLevel = 1
    }

    public interface COMAdminCatalog
    {
        object GetCollection(string bstrCollName);
        void InstallComponent(string bstrApplIDOrName, string bstrDLL, string bstrTLB, string bstrPSDLL);
        void ShutdownApplication(string bstrApplIDOrName);
    }

    public interface COMAdminCatalogCollection : IEnumerable
    {
        object Add();
        void Populate();
        int SaveChanges();
    }

    public interface COMAdminCatalogObject
    {
        object Name { get; }
        IDictionary<string, object> Value { get; }
    }

    /// <summary>
    /// One catalog per process; collections hold what has been added and saved.
    /// </summary>
    public class COMAdminCatalogClass : COMAdminCatalog
    {
        private static readonly Dictionary<string, List<CatalogObject>> saved = new Dictionary<string, List<CatalogObject>>();

        public object GetCollection(string bstrCollName)
        {
            lock (saved)
            {
                if (!saved.ContainsKey(bstrCollName))
                {
                    saved[bstrCollName] = new List<CatalogObject>();
                }
                return new CatalogCollection(saved[bstrCollName]);
            }
        }

        public void InstallComponent(string bstrApplIDOrName, string bstrDLL, string bstrTLB, string bstrPSDLL)
        {
        }

        public void ShutdownApplication(string bstrApplIDOrName)
        {
        }

        private class CatalogObject : COMAdminCatalogObject
        {
            private readonly IDictionary<string, object> value = new Dictionary<string, object>();

            public object Name
            {
                get { return value.ContainsKey("Name") ? value["Name"] : string.Empty; }
            }

            public IDictionary<string, object> Value
            {
                get { return value; }
            }
        }

        private class CatalogCollection : COMAdminCatalogCollection
        {
            private readonly List<CatalogObject> store;
            private List<CatalogObject> items = new List<CatalogObject>();

            public CatalogCollection(List<CatalogObject> store)
            {
                this.store = store;
            }

            public object Add()
            {
                CatalogObject item = new CatalogObject();
                items.Add(item);
                return item;
            }

            public void Populate()
            {
                lock (store)
                {
                    items = new List<CatalogObject>(store);
                }
            }

            public int SaveChanges()
            {
                lock (store)
                {
                    store.Clear();
                    store.AddRange(items);
                }
                return items.Count;
            }

            public IEnumerator GetEnumerator()
            {
                return items.GetEnumerator();
            }
        }
    }
}
