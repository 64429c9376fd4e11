/*
 * Holds one configured service entry: its name, its implementation type name and its contract
 * name, set once at construction.
 */
namespace AlveZa.ObjectModel.Integration {

  internal class ServiceDescriptor {
    
    public string Name { get; private set; }
    public string Type { get; private set; }
    public string Contract { get; private set; }
    
    public ServiceDescriptor(string name, string type, string contract) {
      Name=name;
      Type=type;
      Contract=contract;
    }
  }  
}
