// Stands in for imports that the app names but whose members it never uses; a namespace is kept in the
// built library only when it holds a type, so each holds one empty internal class.
namespace DG.Tweening { internal class Unused { } }
namespace I2.Loc { internal class Unused { } }
namespace CielaSpike { internal class Unused { } }
namespace UI.Utils { internal class Unused { } }
namespace UnityEngine.SceneManagement { internal class Unused { } }
