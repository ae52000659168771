namespace ValvoNia.Base.Xls
{
    public delegate void XlsCellValueChangingEventHandler(object sender, XlsCellValueChangingEventArgs e);
}
