// Stand-ins for namespaces the game only names in a using directive; nothing in them is used.
namespace PmTileSystem { internal class Unused { } }
namespace TileSystem { internal class Unused { } }
namespace tileLib { internal class Unused { } }
