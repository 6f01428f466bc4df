namespace DevExpress {}
