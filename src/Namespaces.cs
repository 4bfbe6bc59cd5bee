// Namespaces that the scripts import (MenuBase: UnityCore; GaugeVirtualObject, GestionnaireCombat:
// Attacks) and that hold nothing in this folder.
namespace UnityCore { }
namespace Attacks { }
