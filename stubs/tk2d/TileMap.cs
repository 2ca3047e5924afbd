// Stand-in for 2D Toolkit's tile map namespace (tk2dRuntime.TileMap). limitShopActivityMenu imports
// it; nothing in it is used.
namespace tk2dRuntime.TileMap
{
}
