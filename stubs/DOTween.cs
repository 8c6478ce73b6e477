// Stand-in for a third-party tweening library: the menu names its namespace and calls nothing of it.
namespace DG.Tweening { }
