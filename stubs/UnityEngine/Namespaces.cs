// Stand-ins for Unity namespaces that the game's scripts import and take nothing from.
namespace UnityEngine.EventSystems { internal class Imported { } }
namespace UnityEngine.Purchasing { internal class Imported { } }
namespace UnityEngine.Advertisements { internal class Imported { } }
namespace UnityEngine.SocialPlatforms.GameCenter { internal class Imported { } }
