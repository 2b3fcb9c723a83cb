/*
 * Builds fixed trees of checkable nodes whose leaves carry integer values, and keeps their check
 * states consistent. Each static factory makes a root marked as initially selected, adds group
 * nodes and value-carrying leaves, then passes the root to wQIo. wQIo sets every parent link and
 * returns a one-item list holding the root. Setting IsChecked pushes a definite state down to all
 * descendants, then asks the parent to recompute. The parent takes the shared value when its
 * children agree, or null when they differ.
 */
using JQIp;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
namespace JQIp {
/// <summary>
///     A checkable tree node that contains a list of
///     expandable child nodes in the treeview.
/// </summary>
public class VQI3: INotifyPropertyChanged{
/// <summary>
/// Null means the children hold different states; a node starts unchecked.
/// </summary>
private bool? _isChecked = false;
private VQI3 _parent;
private int _isValue;
public event PropertyChangedEventHandler PropertyChanged;
public VQI3 Parent{
get{
return _parent;
}
set{
_parent = value;
}
}
public List<VQI3> Children{ get; set; }
public bool IsInitiallySelected{ get; private set; }
public string Name{ get; private set; }
public int Value{ get; set; }
/// <summary>
/// Unlike Value, setting IsValue raises PropertyChanged, so bindings see changes to it.
/// </summary>
public int IsValue{
get{
return _isValue;
}
set{
_isValue = value;
OnPropertyChanged(hECL.BECh.EECs(-1422680504 ^ -1422410552));
}
}
/// <summary>
/// The setter updates both the children and the parent.
/// </summary>
public bool? IsChecked{
get{
return _isChecked;
}
set{
SetIsChecked(value, true, true);
}
}
/// <summary>
/// Used for roots and for the groups in vQIn; Value stays 0.
/// </summary>
private VQI3(string name){
Name = name;
IsValue = 0;
Children = new List<VQI3>();
}
/// <summary>
/// Value and IsValue both start equal to the given number.
/// </summary>
private VQI3(string name, int value){
Name = name;
Value = value;
IsValue = value;
Children = new List<VQI3>();
}
/// <summary>
/// Turns the id with hECL.BECh.EECs and passes the result to HQb2.uQbp.LoadString.
/// </summary>
private static string LoadText(int id){
return HQb2.uQbp.LoadString(hECL.BECh.EECs(id));
}
/// <summary>
/// Leaves get values 1 to 6, and groups get 0.
/// </summary>
public static List<VQI3> mQI2(){
VQI3 root = new VQI3(LoadText(unchecked(-(-88984879)) ^ 88723517));
root.IsInitiallySelected = true;
VQI3 first = new VQI3(LoadText(-746689843 ^ -746948735), 0);
first.Children.Add(new VQI3(LoadText(919184007 ^ -140047460 ^ -1049696313), 1));
first.Children.Add(new VQI3(LoadText(2131299451 ^ 2131313515), 2));
root.Children.Add(first);
VQI3 second = new VQI3(LoadText(-730138224 ^ -729881576), 0);
second.Children.Add(new VQI3(LoadText(1868497485 >> 6 ^ 29176641), 3));
root.Children.Add(second);
VQI3 third = new VQI3(LoadText(-1409255214 ^ -1408998128), 0);
third.Children.Add(new VQI3(LoadText(unchecked(552781227 + -1455853655) ^ -903054648), 4));
root.Children.Add(third);
VQI3 fourth = new VQI3(LoadText(unchecked(-(1949725519)) ^ -1949461829), 0);
fourth.Children.Add(new VQI3(LoadText(1902352182 ^ -833897428 ^ -1087871794), 5));
fourth.Children.Add(new VQI3(LoadText(-1872507336 ^ -1872519628), 6));
root.Children.Add(fourth);
return wQIo(root);
}
public static List<VQI3> vQIn(){
// The label for leaf 13 depends on the result of hQMj.gQMs.jQWY().
string label = hQMj.gQMs.jQWY()
? LoadText(-1672092188 ^ 1746207213 ^ -197085887)
: LoadText(-1900102786 ^ -1153706344 ^ 897676214);
VQI3 root = new VQI3(LoadText(1948553402 ^ 1948290622));
root.IsInitiallySelected = true;
VQI3 first = new VQI3(LoadText(-303919300 >> 1 ^ -151692964));
first.Children.Add(new VQI3(LoadText(1557195697 ^ 1557183327), 11));
first.Children.Add(new VQI3(LoadText(unchecked(1297646057 + -259955095) ^ 1037678920), 12));
first.Children.Add(new VQI3(label, 13));
first.Children.Add(new VQI3(LoadText(1152919668 ^ 1152940300), 14));
root.Children.Add(first);
VQI3 second = new VQI3(LoadText(-1240878308 ^ -1240617474));
second.Children.Add(new VQI3(LoadText(978155497 << 5 ^ 1236184194), 15));
second.Children.Add(new VQI3(LoadText(unchecked(1922003088 + -769976085) ^ 1152047279), 16));
second.Children.Add(new VQI3(LoadText(unchecked(1297646057 + -259955095) ^ 1037679008), 17));
second.Children.Add(new VQI3(LoadText(-918912688 ^ -918891698), 18));
second.Children.Add(new VQI3(LoadText(-1373106295 ^ -1373086285), 19));
second.Children.Add(new VQI3(LoadText(-132609970 ^ -132589038), 20));
second.Children.Add(new VQI3(LoadText(unchecked(-(-390290024)) ^ 390269156), 21));
second.Children.Add(new VQI3(LoadText(~1706490082 ^ -1706469921), 22));
root.Children.Add(second);
return wQIo(root);
}
/// <summary>
/// A flat tree with leaves 7 to 10 placed directly under the root.
/// </summary>
public static List<VQI3> XQIX(){
VQI3 root = new VQI3(LoadText(1426010200 << 2 ^ 1408819098));
root.IsInitiallySelected = true;
root.Children.Add(new VQI3(LoadText(unchecked(2086800401 + -285767151) ^ 1801045604), 7));
root.Children.Add(new VQI3(LoadText(196081577 ^ 196060991), 8));
root.Children.Add(new VQI3(LoadText(-509315241 ^ -509335751), 9));
root.Children.Add(new VQI3(LoadText(-1010377067 << 4 ^ 1013823892), 10));
return wQIo(root);
}
/// <summary>
/// Each leaf gets a different power of two, from 1 to 8192.
/// </summary>
public static List<VQI3> qQIP(){
VQI3 root = new VQI3(LoadText(421240864 ^ 421510930));
root.IsInitiallySelected = true;
VQI3 first = new VQI3(LoadText(1717021237 ^ 1716761923), 0);
first.Children.Add(new VQI3(LoadText(-1484225169 ^ -1483957537), 2));
first.Children.Add(new VQI3(LoadText(-1269234395 ^ -1268966713), 8));
first.Children.Add(new VQI3(LoadText(-1478573388 ^ -1478827340), 16));
first.Children.Add(new VQI3(LoadText(-730138224 ^ -729884236), 64));
first.Children.Add(new VQI3(LoadText(1717021237 ^ 1716750971), 4096));
root.Children.Add(first);
VQI3 second = new VQI3(LoadText(1801452870 ^ 1801182516), 0);
second.Children.Add(new VQI3(LoadText(-132609970 ^ -132339482), 32));
second.Children.Add(new VQI3(LoadText(2147257168 ^ 2147003268), 128));
second.Children.Add(new VQI3(LoadText(1580054642 ^ 1579784328), 512));
second.Children.Add(new VQI3(LoadText(-1754425009 >> 4 ^ -109905778), 8192));
root.Children.Add(second);
VQI3 third = new VQI3(LoadText(~-1545980779 ^ 1545726510), 0);
third.Children.Add(new VQI3(LoadText(1192335614 ^ 1192606074), 1));
third.Children.Add(new VQI3(LoadText(2110526742 ^ 2110705624), 4));
root.Children.Add(third);
VQI3 fourth = new VQI3(LoadText(976093984 ^ 975839890), 0);
fourth.Children.Add(new VQI3(LoadText(-1690912978 ^ -1691183424), 1024));
fourth.Children.Add(new VQI3(LoadText(unchecked(-(1503739752)) ^ -1503993202), 2048));
fourth.Children.Add(new VQI3(LoadText(~-1002102642 ^ 1002372409), 256));
root.Children.Add(fourth);
return wQIo(root);
}
/// <summary>
/// Trees built without this call have no parent links, so checking a child would never update its
/// parent.
/// </summary>
public static List<VQI3> wQIo(VQI3 root){
List<VQI3> nodes = new List<VQI3>();
nodes.Add(root);
root.Initialize();
return nodes;
}
private void Initialize(){
foreach (VQI3 child in Children){
// Sets the field directly, then recurses through the whole subtree.
child._parent = this;
child.Initialize();
}
}
private void SetIsChecked(bool? value, bool updateChildren, bool updateParent){
// Returning on an unchanged value ends the recursion between a parent and its children.
if (value == _isChecked){
return;
}
_isChecked = value;
// A null state is not passed down. Children are told not to update the parent, so the parent is
// not recomputed once per child.
if (updateChildren && _isChecked.HasValue){
Children.ForEach(child => child.SetIsChecked(_isChecked, true, false));
}
// The children are already set, so the parent's check sees their final states.
if (updateParent && _parent != null){
_parent.VerifyCheckState();
}
OnPropertyChanged(hECL.BECh.EECs(1426010200 << 2 ^ 1409240466));
}
/// <summary>
/// With children true and false, the loop stops at the second child and the state is null. If all
/// the children are true, the state is true.
/// </summary>
private void VerifyCheckState(){
bool? state = null;
for (int i = 0; i < Children.Count; ++i){
bool? current = Children[i].IsChecked;
if (i == 0){
state = current;
}
else if (state != current){
state = null;
break;
}
}
SetIsChecked(state, false, true);
}
private void OnPropertyChanged(string propertyName){
if (PropertyChanged != null){
PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
}
}
}
}
