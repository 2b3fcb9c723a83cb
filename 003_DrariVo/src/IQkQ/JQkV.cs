using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace IQkQ {
/// <summary>
///     Attached properties that let a CheckBox display a
///     third state. Indeterminate will be displayed if the
///     child checkboxes are partly checked; otherwise the
///     state will be set to Checked or Unchecked.
/// </summary>
/// <seealso cref="System.Windows.DependencyObject" />
public class JQkV: System.Windows.DependencyObject{
public static readonly DependencyProperty CQkY;
public static readonly DependencyProperty UQkt;
static JQkV(){
CQkY = DependencyProperty.RegisterAttached(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421905364), typeof(bool?), typeof(JQkV), new PropertyMetadata(false, OnIsCheckedChanged));
UQkt = DependencyProperty.RegisterAttached(hECL.BECh.EECs(~-1002102642 ^ 1002372579), typeof(object), typeof(JQkV));
}
public JQkV(){
}
/// <summary>
/// Exceptions are swallowed so a bad tree never breaks binding. A push-down happens only for a
/// definite value, matching the model's rule.
/// </summary>
private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
try{
wQIz.XQIT<object> group = d as wQIz.XQIT<object>;
if (group != null && ((bool?)e.NewValue).HasValue){
foreach (object child in group.eERG()){
uQkd((DependencyObject)child, (bool?)e.NewValue);
}
}
if (d != null){
wQIz.XQIT<object> parentGroup = d.GetValue(UQkt) as wQIz.XQIT<object>;
DependencyObject parent = d.GetValue(UQkt) as DependencyObject;
IEnumerable<object> siblings = parentGroup == null ? null : parentGroup.eERG();
// The parent is recomputed from its group's children. With no group both counts are 0, so the
// parent is set to false. A child that is itself mixed counts as neither checked nor unchecked.
int checkedCount = siblings == null ? 0 : siblings.Count(x => PQkH(x as DependencyObject) == true);
int uncheckedCount = siblings == null ? 0 : siblings.Count(x => PQkH(x as DependencyObject) == false);
// Both kinds present, or any mixed child, puts the parent into the indeterminate state.
if ((uncheckedCount > 0 && checkedCount > 0) || (siblings != null && siblings.Any(x => PQkH(x as DependencyObject) == null))){
uQkd(parent, null);
return;
}
if (checkedCount > 0){
uQkd(parent, true);
return;
}
uQkd(parent, false);
}
}
catch (Exception){
}
}
public static void uQkd(DependencyObject element, bool? value){
if (element != null){
element.SetValue(CQkY, value);
}
}
public static bool? PQkH(DependencyObject element){
return (bool?)(element == null ? null : element.GetValue(CQkY));
}
public static void pQky(DependencyObject element, object value){
if (element != null){
element.SetValue(UQkt, value);
}
}
public static object gQk9(DependencyObject element){
return element == null ? null : element.GetValue(UQkt);
}
}
}
