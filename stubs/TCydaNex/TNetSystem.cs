// Stands in for the TCydaNex.TNetSystem library, which some menus import (mailContextForOne,
// mailItemPfbInListMenu, numsDsp, randomYfBagDockInMachine). Nothing they use comes from it: the
// mail classes they reach (TMailManager, TMail) are also used by files without this import
// (mailListMenu), so they are the game's own classes in src. The namespace is declared so
// the imports resolve.
namespace TCydaNex.TNetSystem
{
}
